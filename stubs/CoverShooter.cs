// A stand-in for the Cover Shooter asset's BodyPartHealth component; the project calls nothing on it.
namespace CoverShooter
{
	public class BodyPartHealth : UnityEngine.MonoBehaviour { }
}
