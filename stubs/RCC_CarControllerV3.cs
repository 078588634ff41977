// Stand-in for the car-physics asset's controller, which is not rebuilt here: CarFixedAngle only
// reads and clears its enabled flag, and the host places the car.
public class RCC_CarControllerV3 : UnityEngine.MonoBehaviour
{
}
