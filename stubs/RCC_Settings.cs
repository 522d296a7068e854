// Stand-in for the car-controller asset's settings (RCC_Settings): only the two steering flags
// that the gameplay scripts set. No vehicle physics.
public class RCC_Settings
{
    public static readonly RCC_Settings Instance = new RCC_Settings();

    public bool useAccelerometerForSteering;
    public bool useSteeringWheelForSteering;
}
