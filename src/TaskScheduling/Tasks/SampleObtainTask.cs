/*
 * Task record with an integer Id; tests expect it generated on insert.
 */
namespace Ixlezo.TaskScheduling.Tasks;

public class SampleObtainTask
{
    public int Id { get; set; }
}
