/*
 * Declares an empty AppTools class with only a parameterless constructor.
 */
namespace FlipTheCoins
{
    public class AppTools
    {
        public AppTools()
        {

        }
    }
}
