/*
 * Record with an integer Id and no other column declared here.
 */
namespace Ixlezo.TaskScheduling.Datas;

public class CmDeviceControl
{
    public int Id { get; set; }
}
