/*
 * Opens, updates, resets and closes sensor monitoring, and exposes a sensor tree and a sensor
 * list.
 */
using System.Collections.Generic;

public interface IMonitoringService
{
    HwInfoTreeNode GetSensorTree();

    List<ISensorData> GetSensors();

    void UpdateSensors();

    void Open();

    void Close();

    void Reset();
}
