/*
 * Record type exposing just an integer Id, with no other data.
 */
namespace Ixlezo.TaskScheduling.Datas;

public class FullWaterComp
{
    public int Id { get; set; }
}
