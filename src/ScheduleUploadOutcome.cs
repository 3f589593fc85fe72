/*
 * Holds the REST response carrying the upload result DTO and an exception for one schedule upload.
 * Both start null and are set and read through plain accessor methods.
 */
using System;
using RestSharp;
using GarteVio.Dto.Schedule;

public sealed class ScheduleUploadOutcome
{
	private IRestResponse<SolronorScheduleExecutionUploadResultDto> response;
	private Exception exception;

	public ScheduleUploadOutcome()
	{
	}

	public IRestResponse<SolronorScheduleExecutionUploadResultDto> GetResponse()
	{
		return response;
	}

	public void SetResponse(IRestResponse<SolronorScheduleExecutionUploadResultDto> value)
	{
		response = value;
	}

	public Exception GetError()
	{
		return exception;
	}

	public void SetError(Exception value)
	{
		exception = value;
	}
}
