// Stand-in for the program's hidden strings: it decodes none and returns null for every id.
namespace RuOPAEWhnU8nOy5840
{
	internal class b
	{
		internal static string D8hF03RfL(int id)
		{
			return null;
		}
	}
}
