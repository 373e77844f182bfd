/*
 * Configuration record with an integer Id and no further properties.
 */
namespace Ixlezo.TaskScheduling.Datas;

public class ParamConfig
{
    public int Id { get; set; }
}
