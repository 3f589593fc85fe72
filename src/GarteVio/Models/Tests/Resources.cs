// The program's resource class Resources, which is not in the repository: only the members the code uses, each
// key's value being its own name, except the GPU error event's name, which the GPU 3D channel (CounterRecorder) sends.
namespace GarteVio.Interfaces.Properties
{
    public static class Resources
    {
        public const string gpu__card_errors = "Counter3";
        public const string gpu__drm_error = nameof(gpu__drm_error);
        public const string gpu__gpu_card_errors = nameof(gpu__gpu_card_errors);
        public const string gpu__process_terminated = nameof(gpu__process_terminated);
        public const string gpu__test_title = nameof(gpu__test_title);
        public const string gpu__unreal_error = nameof(gpu__unreal_error);
        public const string gpu__unreal_intensity = nameof(gpu__unreal_intensity);
        public const string gpu__unreal_title = nameof(gpu__unreal_title);
        public const string test_state_Stopped = nameof(test_state_Stopped);
    }
}
