/*
 * Lookup record holding only an integer Id as its key value.
 */
namespace Ixlezo.TaskScheduling.Datas;

public class CodeConversion
{
    public int Id { get; set; }
}
