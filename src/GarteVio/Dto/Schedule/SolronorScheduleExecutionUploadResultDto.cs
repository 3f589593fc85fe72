/*
 * Reply to a schedule upload: a status, an error message, a list of benchmark upload results that
 * starts empty, and a stability certificate result that starts null.
 */
using System.Collections.Generic;
using GarteVio.Dto.Benchmark;
using GarteVio.Dto.StabilityCertificate;

namespace GarteVio.Dto.Schedule;

public class SolronorScheduleExecutionUploadResultDto
{
    public SolronorScheduleExecutionUploadResultDto()
    {
        BenchmarkUploadResults = new List<BenchmarkUploadResultDto>();
    }

    public ScheduleUploadStatus UploadStatus { get; set; }
    public string ErrorMessage { get; set; }
    public List<BenchmarkUploadResultDto> BenchmarkUploadResults { get; set; }
    public StabilityCertificateUploadResultDto StabilityCertificateUploadResult { get; set; }
}
