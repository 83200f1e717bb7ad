// Stand-in of the Unity engine: only the members that the game's scripts call, so that they build and
// run without Unity. There is no device and no app store here.
using System;

namespace UnityEngine
{
    public class GameObject
    {
    }

    public class MonoBehaviour
    {
        // Unity's log; here, standard output.
        public static void print( object message )
        {
            Console.WriteLine( message );
        }
    }

    public static class Application
    {
        // A web address is "opened" by printing it. Any other scheme, such as an app store's
        // market: link, needs an app that this machine does not have, so it throws.
        public static void OpenURL( string url )
        {
            if ( !url.StartsWith( "http://" ) && !url.StartsWith( "https://" ) )
            {
                throw new InvalidOperationException( "No app opens " + url );
            }
            Console.WriteLine( url );
        }
    }
}
