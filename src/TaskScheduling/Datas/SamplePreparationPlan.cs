/*
 * Plan record; the model tests expect Id and ParName together as key.
 */
namespace Ixlezo.TaskScheduling.Datas;

public class SamplePreparationPlan
{
    public string Id { get; set; }

    public string ParName { get; set; }
}
