/*
 * Entity with an integer key and a machine code, mapped to HY_SamplePreparationRec.
 */
namespace Ixlezo.RL;

public class SamplePreparationRec
{
    public int Id { get; set; }

    public string MachineCode { get; set; }
}
