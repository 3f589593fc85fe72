/*
 * Holds the outcome of a schedule upload: the REST response and an exception. Each stays null
 * until its setter is called, and each can be set independently of the other.
 */
using System;
using RestSharp;

public sealed class ScheduleUploadResult
{
    private IRestResponse<GarteVio.Dto.Schedule.SolronorScheduleExecutionUploadResultDto> response;
    private Exception error;
    
    public ScheduleUploadResult ()
    {
    }
    
    public IRestResponse<GarteVio.Dto.Schedule.SolronorScheduleExecutionUploadResultDto> GetResponse ()
    {
        return response;
    }
    
    public void SetResponse (IRestResponse<GarteVio.Dto.Schedule.SolronorScheduleExecutionUploadResultDto> result)
    {
        response = result;
    }
    
    public Exception GetError ()
    {
        return error;
    }

    public void SetError (Exception ex)
    {
        error = ex;
    }
}
