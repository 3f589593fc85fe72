/*
 * Initializes and returns the list of system information test items.
 */
using System.Collections.Generic;

public interface ISysInfoProvider
{
    List<ITestItem> Items();

    void Initialize();
}
