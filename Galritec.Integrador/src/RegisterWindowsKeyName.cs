/*
 * Holds one shared read-only string used as a key name.
 */
namespace Galritec.Integrador
{
	public static class RegisterWindowsKeyName
	{
		public static readonly string _keYNameListByUsers = "Parametros Integrador Galritec";
	}
}
