// A plain stand-in for the Realistic Car Controller asset: its flag, no driving.
public class RCC_CarControllerV3 : UnityEngine.MonoBehaviour
{
    public bool canControl = true;
}
