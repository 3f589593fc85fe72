/*
 * Carries one test log line: a line type, a message, details and an argument array, each stored
 * and returned as given through get and set methods. The array is kept by reference, so later
 * changes made by the caller show up through GetArguments.
 */
using System;
using GarteVio.Data.Tests;

public sealed class TestLogEventArgs : EventArgs
{
    private TestLogLineType _type;
    private string _message;
    private string _details;
    private object[] _arguments;

    public TestLogLineType Type
    {
        get => _type;
        set => _type = value;
    }

    public string GetMessage()
    {
        return _message;
    }

    public void SetMessage(string message)
    {
        _message = message;
    }

    public string GetDetails()
    {
        return _details;
    }

    public void SetDetails(string details)
    {
        _details = details;
    }

    public object[] GetArguments()
    {
        return _arguments;
    }

    public void SetArguments(object[] arguments)
    {
        _arguments = arguments;
    }
}
