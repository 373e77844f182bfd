/*
 * Registers RLWebDbContext and sets SQLite, with the connection string resolved for each context,
 * as the provider for ABP DbContexts. Depending on the task scheduling EF Core module makes ABP
 * configure that module first.
 */
using Ixlezo.TaskScheduling.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Modularity;

namespace Ixlezo.RL;

[DependsOn(typeof(TaskSchedulingEntityFrameworkCoreModule))]
public class RLWebModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddAbpDbContext<RLWebDbContext>();

        Configure<AbpDbContextOptions>(options =>
        {
            options.Configure(configurationContext =>
                configurationContext.DbContextOptions.UseSqlite(configurationContext.ConnectionString));
        });
    }
}
