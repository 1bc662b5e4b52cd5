// Replacement for the joystick package (CnControls): the virtual stick's axes are the ones that
// the host sets (EngineHost.SetAxis), read as the engine's input axes are.
namespace CnControls
{
    public static class CnInputManager
    {
        public static float GetAxis(string axisName)
        {
            return UnityEngine.Input.GetAxis(axisName);
        }
    }
}
