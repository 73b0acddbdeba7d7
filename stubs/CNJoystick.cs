// Stand-in for CN Controls' joystick, which no registry serves: a behaviour that the scripts switch
// on and off. There is no touch screen here, so it reads no input.
public class CNJoystick : UnityEngine.MonoBehaviour { }
