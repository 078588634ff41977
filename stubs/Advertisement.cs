// Stand-in for the Unity Ads SDK: only the namespace that LevelScript names; nothing in it is called.
namespace UnityEngine.Advertisements
{
    public class Advertisement
    {
    }
}
