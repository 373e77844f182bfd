/*
 * Task record whose only property is an integer Id key.
 */
namespace Ixlezo.TaskScheduling.Tasks;

public class ParamConfigTask
{
    public int Id { get; set; }
}
