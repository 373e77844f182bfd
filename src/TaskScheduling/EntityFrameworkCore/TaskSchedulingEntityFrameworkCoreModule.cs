/*
 * Registers the task scheduling DbContext with ABP's dependency injection, after the domain and EF
 * Core modules it depends on are loaded.
 */
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.DependencyInjection;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Modularity;

namespace Ixlezo.TaskScheduling.EntityFrameworkCore;

[DependsOn(
    typeof(TaskSchedulingDomainModule),
    typeof(AbpEntityFrameworkCoreModule)
    )]
public class TaskSchedulingEntityFrameworkCoreModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // includeAllEntities gives every entity type a default repository, not only the aggregate
        // roots.
        context.Services.AddAbpDbContext<TaskSchedulingDbContext>(options =>
        {
            /* Remove "includeAllEntities: true" to create
             * default repositories only for aggregate roots */
            options.AddDefaultRepositories(includeAllEntities: true);
        });
    }
}
