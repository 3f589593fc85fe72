/*
 * Watches a per-core shared-memory channel and, on each signal, compares the freshly read block
 * with the one kept from the previous signal, raising a named count event for each slot that
 * changed. Dispatch has to run first, because it stores the core index and opens the channel whose
 * names are formatted with it.
 */
using GarteVio;

public sealed class CounterDeltaReporter : SharedMemoryChannel<Block40, MediumBlock>, IDeltaReporter, IBoundedValue<Block40, MediumBlock> {
	private int stressTestCoreIndex;

	public CounterDeltaReporter(IEventSubscriptionHost host) : base(host) {
	}

	public override void Dispatch(int c) {
		stressTestCoreIndex = c;
		string b = string.Format(Configuration.OccOpenGlExtensionStopEvent, c);
		CreateChannel(string.Format(Configuration.OccOpenGlStopEvent, c), b);
	}

	public override void OnSignalReceived() {
		MediumBlock previous = GetSecondValue();
		MediumBlock current = ReadResponse();
		// Saved before any event is raised, so the next signal compares against this read.
		SetSecondValue(current);
		// Slot1 is reported as the difference since the last read, e.g. 120 then 150 gives 30; the
		// other slots send their new value.
		ulong num = current.Slot1 - previous.Slot1;
		if (num > 0) {
			SharedMemoryEventArgs v = new SharedMemoryEventArgs();
			v.SetCoreIndex(stressTestCoreIndex);
			v.Name = Configuration.OccOpenGlInstructionsCounter;
			v.SetCount(num);
			RaiseReceived(v);
		}
		if (current.Slot2 != previous.Slot2) {
			SharedMemoryEventArgs v = new SharedMemoryEventArgs();
			v.SetCoreIndex(stressTestCoreIndex);
			v.Name = Configuration.OccOpenGlInstructionsUniqueCounter;
			v.SetCount(current.Slot2);
			RaiseReceived(v);
		}
		if (current.Slot0 != previous.Slot0) {
			SharedMemoryEventArgs v = new SharedMemoryEventArgs();
			v.SetCoreIndex(stressTestCoreIndex);
			v.Name = Configuration.OccOpenGlRegistersCounter;
			v.SetCount(current.Slot0);
			RaiseReceived(v);
		}
		if (current.Slot4 != previous.Slot4) {
			SharedMemoryEventArgs v = new SharedMemoryEventArgs();
			v.SetCoreIndex(stressTestCoreIndex);
			v.Name = Configuration.OccOpenGlSlot4Counter;
			v.SetCount(current.Slot4);
			RaiseReceived(v);
		}
	}
}
