/*
 * Carries one test log line as event data: its type, message, detail text and argument array. All
 * four are set through plain setters with no checks. The array is stored by reference, so later
 * changes by the caller are visible to handlers.
 */
using GarteVio.Data.Tests;
using System;

public sealed class TestLogEventArgs : EventArgs {
	GarteVio.Data.Tests.TestLogLineType type;
	string message;
	string detail;
	object[] arguments;
	public TestLogEventArgs() : base() {
	}

	public GarteVio.Data.Tests.TestLogLineType Type {
		get {
			return this.type;
		}
		set {
			this.type = value;
		}
	}

	public string GetMessage() {
		return this.message;
	}

	public void SetMessage(string value) {
		this.message = value;
	}

	public string GetDetail() {
		return this.detail;
	}

	public void SetDetail(string value) {
		this.detail = value;
	}

	public object[] GetArguments() {
		return this.arguments;
	}

	public void SetArguments(object[] value) {
		this.arguments = value;
	}
}
