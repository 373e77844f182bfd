/*
 * Record with an integer key and one TestItems string column.
 */
namespace Ixlezo.TaskScheduling.Datas;

public class StandardTestItem
{
    public int Id { get; set; }

    public string TestItems { get; set; }
}
