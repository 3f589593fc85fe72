/*
 * Keeps snapshots of a running schedule execution as JSON in a temp folder so they can be read
 * back later. SetExecution maps the execution to a DTO, writes it to the current slot of a
 * five-file ring and to a separate latest file, then moves the ring index on. GetExecutor reads
 * the latest file first and falls back to the ring slots, newest write first. StopTest deletes the
 * ring files and the latest file. Writes happen only while the canStart flag, set through
 * SetCancelable, is true.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using GarteVio.Dto.Schedule;

public sealed class ExecutionCache : ITestRunner
{
    private static readonly string CacheDirectory = Path.Combine(Path.GetTempPath(), StringResolver.ResolveString(-406586121));

    private readonly IScheduleDtoMapper scheduleDtoMapper;
    private readonly IFanController fanController;
    /// <summary>
    /// Next ring slot to write. It starts at 0 for every instance, so a new instance overwrites
    /// slot 0 first, whatever slots already exist on disk.
    /// </summary>
    private int currentFileIndex;
    private readonly List<string> executionFiles;
    private string latestExecutionFile;
    private readonly string secondaryExecutionFile;
    private bool canStart;
    private readonly int executionFileCount = 5;

    public ExecutionCache(IScheduleDtoMapper scheduleDtoMapper, IFanController fanController)
    {
        this.scheduleDtoMapper = scheduleDtoMapper;
        this.fanController = fanController;

        executionFiles = new List<string>();
        for (int index = 0; index < executionFileCount; index++)
        {
            executionFiles.Add(Path.Combine(CacheDirectory, string.Format(StringResolver.ResolveString(-406585821), index)));
        }

        latestExecutionFile = Path.Combine(CacheDirectory, StringResolver.ResolveString(-406585799));
        secondaryExecutionFile = Path.Combine(CacheDirectory, StringResolver.ResolveString(-406585773));
    }

    public bool CanStart()
    {
        return canStart;
    }

    public void SetCancelable(bool value)
    {
        canStart = value;
    }

    public bool HasActiveTest()
    {
        // True when any ring slot exists on disk; the latest file alone does not count.
        return executionFiles.Any(File.Exists);
    }

    public void SetExecution(ScheduleExecution execution)
    {
        try
        {
            if (!CanStart())
            {
                return;
            }

            if (!Directory.Exists(CacheDirectory))
            {
                Directory.CreateDirectory(CacheDirectory);
            }

            RealTimeScheduleExecutionDto executionDto = scheduleDtoMapper.GetRealTimeExecution(execution);
            string json = JsonConvert.SerializeObject(executionDto, new JsonSerializerSettings
            {
                ContractResolver = new ScheduleSerializationResolver()
            });

            // Both files get the same JSON, so GetExecutor can still find a ring copy when the
            // latest file cannot be loaded.
            File.WriteAllText(executionFiles[currentFileIndex], json);
            File.WriteAllText(latestExecutionFile, json);
            // Runs only after both writes complete. If either throws, the catch below discards the
            // exception without advancing, so the next call reuses the same slot.
            MoveToNextFile();
        }
        catch
        {
        }
    }

    public void ResumeTest()
    {
    }

    public void StopTest()
    {
        foreach (string executionFile in executionFiles)
        {
            try
            {
                File.Delete(executionFile);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        try
        {
            File.Delete(latestExecutionFile);
        }
        catch
        {
        }
    }

    public ExecutionDto GetExecutor()
    {
        // Slots are tried newest first by last write time. LoadExecution returns null for missing
        // or unparsable files, so FirstOrDefault picks the newest readable slot, or null if none
        // can be read.
        return LoadExecution(latestExecutionFile)
            ?? executionFiles.OrderByDescending(File.GetLastWriteTime).Select(LoadExecution).FirstOrDefault(execution => execution != null);
    }

    private ExecutionDto LoadExecution(string path)
    {
        try
        {
            if (!File.Exists(path))
            {
                return null;
            }

            string json = File.ReadAllText(path);
            RealTimeScheduleExecutionDto executionDto = JsonConvert.DeserializeObject<RealTimeScheduleExecutionDto>(json);
            return scheduleDtoMapper.MapRealTimeExecution(executionDto);
        }
        catch
        {
            return null;
        }
    }

    private void MoveToNextFile()
    {
        // Wraps after the last slot: with five slots, index 4 becomes 0, so the sixth write
        // overwrites slot 0.
        currentFileIndex++;
        if (currentFileIndex >= executionFileCount)
        {
            currentFileIndex = 0;
        }
    }
}
