using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace pelriVio.BCF;

/// <summary>
///     this allows calling tasks to get inserted into a dictionary of task queues
///     this allows to run tasks in scope of multiple queues.
///     for example to run multiple tasks in a queue for each Project in a multi project context
/// </summary>
internal class TaskQueueManager<T>
{
    private Dictionary<T, TaskQueue> TaskQueueDictionary { get; } =
        new Dictionary<T, TaskQueue>();

    public Task<K> RunEnqued<K>(T key, Func<Task<K>> taskFunc)
    {
        // A key's queue is created on first use and never removed, so each distinct key keeps its
        // own queue.
        if (!TaskQueueDictionary.ContainsKey(key))
            TaskQueueDictionary[key] = new TaskQueue();

        // Calls with equal keys share one queue, while different keys go to separate queues.
        return TaskQueueDictionary[key].RunEnqued(taskFunc);
    }
}
