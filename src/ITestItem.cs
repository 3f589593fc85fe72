/*
 * Named system item that loads from a hardware tree node. It answers processor, memory, board,
 * section and description queries, and reports memory size in megabytes.
 */
using System.Collections.Generic;

using GarteVio.Models.SysInfo.HwInfo;

public interface ITestItem
{
    string Name { get; }

    string GetProcessorName();

    string GetProcessorVendor();

    string GetProcessorDetails();

    string GetMemoryType();

    string GetMemoryChannel();

    double GetMemorySizeMb();

    string GetBoardName();

    List<HwInfoComponentSection> GetSections();

    string GetDescription();

    void Load(HwInfoTreeNode node);
}
