/*
 * Declares a serializable entity that holds no data, only a parameterless constructor.
 */
using System;

namespace DalvoZa.Business.Entity.SM
{
	[Serializable]
	public class TaskPushJobAbacusAuditEntity
	{
		public TaskPushJobAbacusAuditEntity()
		{
		}
	}
}
