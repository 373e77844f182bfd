/*
 * EF Core context for the application's own entities plus the model added by
 * ConfigureTaskScheduling, using the connection string named Default.
 */
using Ixlezo.TaskScheduling.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Data;
using Volo.Abp.EntityFrameworkCore;

namespace Ixlezo.RL;

[ConnectionStringName("Default")]
public class RLWebDbContext : AbpDbContext<RLWebDbContext>
{
    public DbSet<SamplePreparationRec> SamplePreparationRecs { get; set; }

    public DbSet<Person> People { get; set; }

    public RLWebDbContext(DbContextOptions<RLWebDbContext> options) : base(options)
    {
    }

    protected override void OnModelCreating(ModelBuilder builder)
    {
        // The base call comes first so the mappings below are layered on top of it.
        base.OnModelCreating(builder);

        builder.ConfigureTaskScheduling();
        // SamplePreparationRec lives in HY_SamplePreparationRec, not a table named after its
        // DbSet.
        builder.Entity<SamplePreparationRec>().ToTable("HY_SamplePreparationRec");
    }
}
