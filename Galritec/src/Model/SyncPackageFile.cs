/*
 * Holds a list of ClienteDetailResult, which the constructor creates empty.
 */
using System.Collections.Generic;

namespace Galritec.Model
{
	public class SyncPackageFile
	{
		public SyncPackageFile()
		{
			Clientes = new List<ClienteDetailResult>();
		}

		public List<ClienteDetailResult> Clientes { get; set; }
	}
}
