/*
 * Supplies sensor descriptors and a TestOptions value as the sensor root.
 */
using System.Collections.Generic;

public interface ISensorProvider
{
    List<ISensorDescriptor> GetSensors();

    TestOptions GetSensorRoot();
}
