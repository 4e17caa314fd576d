// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad network is reached. An ad
// is ready unless a test's own call says otherwise; showing one prints a line.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        // Only a test sets this.
        public static bool ready = true;

        public static bool IsReady()
        {
            return ready;
        }

        public static void Show()
        {
            System.Console.WriteLine("Unity ad shown");
        }
    }
}
