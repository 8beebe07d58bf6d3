/*
 * Contract for reporting progress of a task identified by a Guid; OnUpdate's stepUp defaults to
 * one step.
 */
using System;

namespace DalvoZa.Common
{
    public interface ITaskStatusUpdater
    {
        void Initalize(Guid taskId, int count);

        void OnUpdate(Guid taskId, string message, int stepUp = 1);

        void OnComplete(Guid taskId, bool status, string statusMessage);

        event EventHandler StatusChanged;

        void OnUpdate(string message);
    }
}
