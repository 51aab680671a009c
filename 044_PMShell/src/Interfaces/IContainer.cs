/*
 * Abstracts a dependency container: registration, keyed or all-instance lookup, injection into
 * existing objects, releasing instances and final cleanup.
 */
using System;
using System.Collections.Generic;

namespace PMShell.Interfaces
{
	public interface IContainer
	{
		void Register();
		object GetInstance(Type serviceType, string key);
		IEnumerable<object> GetAllInstances(Type serviceType);
		void BuildUp(object instance);
		void Release(object instance);
		void FinalCleanup();
	}
}
