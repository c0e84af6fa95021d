// Stand-ins for BepInEx, Unity and Photon PUN: what the plug-in touches.
namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string guid, string name, string version)
        {
        }
    }

    public abstract class BaseUnityPlugin : UnityEngine.MonoBehaviour
    {
        protected Logging.ManualLogSource Logger { get; } = new();
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource
    {
        public void LogInfo(object data)
        {
            Console.WriteLine(data);
        }
    }
}

namespace UnityEngine
{
    public class MonoBehaviour
    {
    }
}

namespace Photon.Pun
{
    public static class PhotonNetwork
    {
        /// <summary>
        /// Settable fields here; in Photon PUN both are read-only properties.
        /// </summary>
        public static bool IsConnected, IsMasterClient;
    }
}
