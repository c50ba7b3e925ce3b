// Stand-in for UnityScript's Boo runtime: the string concatenation that compiled UnityScript calls.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(object a, object b) => string.Concat(a, b);
    }
}
