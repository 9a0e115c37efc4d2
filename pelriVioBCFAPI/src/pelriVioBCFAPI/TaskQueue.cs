using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace pelriVio.BCF;

/// <summary>
///     this is an event queue that processes tasks with the first come first serve rule
///     it allows awaiting the result of the task in a first come first serve matter
///     caution only use when you don't need to be worried about threads
/// </summary>
internal class TaskQueue
{
    private BlockingCollection<Task> queue { get; } = new BlockingCollection<Task>(new ConcurrentQueue<Task>());

    public TaskQueue()
    {
        Task.Run(async () =>
        {
            IsRunning = true;
            try
            {
                while (true)
                {
                    var currentTask = queue.Take();
                    while (currentTask != null)
                    {
                        if (currentTask.Status == TaskStatus.Created)
                            currentTask.Start();
                        await Task.WhenAny(currentTask); // a faulted or cancelled task ends here: its awaiter sees why
                        await Task.Yield(); // leave the thread that completed the task to the task's other continuations
                        var result = currentTask.Status == TaskStatus.RanToCompletion ? currentTask.GetType().GetProperty("Result")?.GetValue(currentTask) : null;
                        currentTask = result as Task;
                    }
                }
            }
            finally
            {
                IsRunning = false;
            }
        });
    }

    public bool IsRunning { get; private set; }

    public async Task<T> RunEnqued<T>(Func<Task<T>> taskFunc)
    {
        var task = new Task<Task<T>>(taskFunc);

        queue.Add(task);
        return await task.Unwrap();
    }
}
