/*
 * Marker interface extending IEfCoreDbContext without declaring any members of its own.
 */
using Volo.Abp.EntityFrameworkCore;

namespace Ixlezo.TaskScheduling.EntityFrameworkCore;

public interface ITaskSchedulingDbContext : IEfCoreDbContext
{
}
