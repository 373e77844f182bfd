/*
 * Association record that carries only a Guid Id property here.
 */
using System;

namespace Ixlezo.TaskScheduling.Datas;

public class BizflowNodeAssocCandidateUser
{
    public Guid Id { get; set; }
}
