/*
 * Test result for the memory test: Memory, ThreadCount and InstructionSet raise a change
 * notification on every assignment, while Cycle does so only when its value changes. Init clears
 * Memory and ThreadCount and copies the instruction set from a MemoryConfig.
 */
using GarteVio.Interfaces.Models.Tests.Memory;
using GarteVio.Models.Tests;

namespace GarteVio.Data.Tests.Memory
{
    public class MemoryTestResult : TestResult
    {
        private int _Cycle;
        private int _Memory;
        private string _ThreadCount;
        private MemoryInstructionSet _InstructionSet;

        public MemoryTestResult()
        {
            TestType = TestType.Memtest;
        }

        public void Init(MemoryConfig config)
        {
            // Because these setters do not compare values, Init raises notifications for Memory,
            // ThreadCount and InstructionSet every time; Cycle is left untouched.
            Memory = 0;
            // The cleared thread count is an empty string rather than null.
            ThreadCount = string.Empty;
            InstructionSet = config.InstructionSet;
        }

        public int Memory
        {
            get => _Memory;
            set
            {
                _Memory = value;
                RaisePropertyChanged2(nameof(Memory));
            }
        }

        public string ThreadCount
        {
            get => _ThreadCount;
            set
            {
                _ThreadCount = value;
                RaisePropertyChanged2(nameof(ThreadCount));
            }
        }

        public int Cycle
        {
            get => _Cycle;
            set
            {
                if (value == _Cycle) return;
                _Cycle = value;
                RaisePropertyChanged2(nameof(Cycle));
            }
        }

        public MemoryInstructionSet InstructionSet
        {
            get => _InstructionSet;
            set
            {
                _InstructionSet = value;
                RaisePropertyChanged2(nameof(InstructionSet));
            }
        }
    }
}
