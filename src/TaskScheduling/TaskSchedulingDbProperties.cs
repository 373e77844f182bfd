/*
 * Shared, settable table prefix and schema; null schema means the database default.
 */
namespace Ixlezo.TaskScheduling;

public static class TaskSchedulingDbProperties
{
    public static string DbTablePrefix { get; set; } = "TaskScheduling";

    public static string DbSchema { get; set; } = null;
}
