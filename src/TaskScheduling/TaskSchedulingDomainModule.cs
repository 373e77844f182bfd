/*
 * ABP module with no dependencies and no service registrations of its own.
 */
using Volo.Abp.Modularity;

namespace Ixlezo.TaskScheduling;

public class TaskSchedulingDomainModule : AbpModule
{
}
