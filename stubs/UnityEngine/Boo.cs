// Stand-in for the Unity engine's Boo.Lang library: one empty marker type, so that the namespace
// that PlayAdController imports exists; none of its members are used.
namespace Boo.Lang
{
    public static class Marker { }
}
