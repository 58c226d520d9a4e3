/*
 * Builds a ServiceHost with its own task queue and declares ResponseMap, which holds two
 * integer-keyed KeyBinding dictionaries.
 */
using Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Diagnostics
{
    internal partial class ServiceHost
    {
        public ServiceHost()
        {
            _taskQueue = new TaskExtensions.TaskQueue();
		}
		
		private class ResponseMap
		{
			public ResponseMap()
			{
			}
			
			private Dictionary<int, KeyBinding> _editable_2;
			private Dictionary<int, KeyBinding> _editable_3;
			}
    }
}
