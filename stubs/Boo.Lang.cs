// Stand-in for Boo.Lang, Unity's Boo runtime, which no registry serves. src/ only names the namespace
// (using Boo.Lang;) and calls nothing in it; a namespace exists only with a type in it.
namespace Boo.Lang
{
	public static class Builtins {}
}
