/*
 * Defines the Entity Framework Core context for the task scheduling data: workflow configuration,
 * sample tasks, parameters, test items, event messages and device records. Each entity is exposed
 * as a DbSet. Table mapping is left to the ConfigureTaskScheduling extension, which runs after
 * ABP's base model setup.
 */
using Ixlezo.TaskScheduling.Datas;
using Ixlezo.TaskScheduling.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Data;
using Volo.Abp.EntityFrameworkCore;

namespace Ixlezo.TaskScheduling.EntityFrameworkCore;

/// <summary>
/// ABP resolves the connection string named "TaskScheduling" for this context and falls back to the
/// default connection string when that name isn't configured.
/// </summary>
[ConnectionStringName("TaskScheduling")]
public class TaskSchedulingDbContext : AbpDbContext<TaskSchedulingDbContext>, ITaskSchedulingDbContext
{
    /* Add DbSet properties for your Aggregate Roots / Entities here. */
    public DbSet<BizflowConfig> BizflowConfigs { get; set; }
    public DbSet<BizflowNode> BizflowNodes { get; set; }
    public DbSet<BizflowNodeAssocCandidateUser> BizflowNodeAssocCandidateUsers { get; set; }
   
    public DbSet<SampleObtainTask> SampleObtainTasks { get; set; }
    public DbSet<ParamConfig> ParamConfigs { get; set; }
    public DbSet<ParamConfigTask> ParamConfigTasks { get; set; }
    public DbSet<SamplePreparationTask> SamplePreparationTasks { get; set; } 
    public DbSet<SamplePreparationResult> SamplePreparationResults { get; set; }
    public DbSet<SamplePreparationPlan> SamplePreparationPlans { get; set; }
    public DbSet<StandardTestTask> StandardTestTasks { get; set; }
    public DbSet<StandardTestItem> StandardTestItems { get; set; }
    public DbSet<SampleTestTask> SampleTestTasks { get; set; }
    public DbSet<EventMsgTopic> EventMsgTopics { get; set; }
    public DbSet<EventMsgRec> EventMsgRecs { get; set; }
    public DbSet<CodeConversion> CodeConversions { get; set; }
    public DbSet<CmDeviceControl> CmDeviceControls { get; set; }
    public DbSet<ZYOperateRecord> ZYOperateRecords { get; set; }
    public DbSet<AutoSamplingCondition> AutoSamplingConditions { get; set; }
    public DbSet<ManualTestingJobRec> ManualTestingJobRecs { get; set; }
    public DbSet<FullWaterComp> FullWaterComps { get; set; }

    
    /// <summary>
    /// The options come from dependency injection through the AddAbpDbContext registration in the
    /// module, so nothing else is needed here.
    /// </summary>
    public TaskSchedulingDbContext(DbContextOptions<TaskSchedulingDbContext> options): base(options)
    {
    }

    protected override void OnModelCreating(ModelBuilder builder)
    {
        // The base call runs first so ABP's own entity conventions are in place before the
        // module-specific mapping below, which can then refine them.
        base.OnModelCreating(builder);
        
        builder.ConfigureTaskScheduling();
    }
}
