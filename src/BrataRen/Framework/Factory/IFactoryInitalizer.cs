/*
 * Initializer with an Init step and a GetAllData list of V items.
 */
using System.Collections.Generic;

namespace BrataRen.Framework.Factory
{
	public interface IFactoryInitalizer<V>
	{
		void Init ();
		List<V> GetAllData ();
    }
}
