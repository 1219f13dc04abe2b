// Stand-in for I2 Localization, which cannot be had here: the English texts of the terms the scripts read.
namespace I2.Loc
{
	public static class ScriptLocalization
	{
		public static class UI
		{
			public static string ShareScore
			{
				get { return "I just scored [SCORE] points! Can you beat me? [App Store Link]"; }
			}

			public static string ShareCharacter
			{
				get { return "I just unlocked #character_name! [App Store Link]"; }
			}
		}
	}
}

// cButton imports these two namespaces of the maker's and uses nothing from them.
namespace Xml2CSharp
{
}

namespace ns_utilities
{
}
