/*
 * Declares a serializable entity with no data members, only a parameterless constructor.
 */
using System;

namespace DalvoZa.Business.Entity.SM
{
	[Serializable]
	public class TaskPushJobKIPIntegrationEntity
	{
		public TaskPushJobKIPIntegrationEntity()
		{
		}
	}
}
