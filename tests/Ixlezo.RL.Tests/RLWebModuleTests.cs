/*
 * Integration tests that start the whole application on a fresh SQLite file and check the task
 * scheduling schema, EF Core metadata and repository round trips. StartAsync is shared with the
 * Dapper repository tests, and each test disposes the application it gets, so no two tests share a
 * database.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using Ixlezo.TaskScheduling.Datas;
using Ixlezo.TaskScheduling.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Domain.Repositories;
using Xunit;

namespace Ixlezo.RL.Tests;

public class RLWebModuleTests
{
    /// <summary>
    /// Starts the application as Program does, on a new SQLite file, and creates its database.
    /// </summary>
    internal static async Task<IAbpApplicationWithInternalServiceProvider> StartAsync()
    {
        // A new temporary file per call keeps each test's data apart; the command-line arguments
        // override the Default connection string and turn telemetry off.
        var application = await AbpApplicationFactory.CreateAsync<RLWebModule>(options =>
            options.Configuration.CommandLineArgs = new[]
            {
                "--ConnectionStrings:Default=Data Source=" + Path.GetTempFileName(),
                "--Abp:Telemetry:IsEnabled=false"
            });
        await application.InitializeAsync();
        // The scope and its DbContext are disposed on return, but the application lives on and
        // must be disposed by the caller.
        using var scope = application.ServiceProvider.CreateScope();
        // The schema is created here so callers can query and insert at once.
        await scope.ServiceProvider.GetRequiredService<RLWebDbContext>().Database.EnsureCreatedAsync();
        return application;
    }

    [Fact]
    public async Task Database_has_the_task_scheduling_tables_with_their_keys_and_columns()
    {
        using var application = await StartAsync();
        using var scope = application.ServiceProvider.CreateScope();
        var dbContext = scope.ServiceProvider.GetRequiredService<RLWebDbContext>();

        // sqlite_master lists the tables that actually exist, so this checks the created schema
        // rather than only the EF Core model.
        var tables = (await dbContext.Database.GetDbConnection()
            .QueryAsync<string>("select name from sqlite_master where type = 'table'")).ToList();
        Assert.Contains("CM_DEVICE_CONTROL", tables);
        Assert.Contains("TaskSchedulingSamplePreparationTasks", tables);
        // Exactly 19 tables must start with the TaskScheduling prefix; adding or removing a
        // prefixed entity changes this count.
        Assert.Equal(19, tables.Count(t => t.StartsWith("TaskScheduling")));

        var plan = dbContext.Model.FindEntityType(typeof(SamplePreparationPlan));
        // The key order matters: the assertion expects Id first, then ParName.
        Assert.Equal(new[] { "Id", "ParName" }, plan.FindPrimaryKey().Properties.Select(p => p.Name));
        // SamplePreparationTask's string key is limited to 32 characters.
        Assert.Equal(32, dbContext.Model.FindEntityType(typeof(SamplePreparationTask)).FindProperty("Id").GetMaxLength());
        // The two BottomCode assertions pin opposite nullability on SampleTestTask and
        // StandardTestTask.
        Assert.True(dbContext.Model.FindEntityType(typeof(SampleTestTask)).FindProperty("BottomCode").IsNullable);
        Assert.False(dbContext.Model.FindEntityType(typeof(StandardTestTask)).FindProperty("BottomCode").IsNullable);
    }

    [Fact]
    public async Task Repositories_store_and_list_entities_and_the_database_rejects_invalid_rows()
    {
        using var application = await StartAsync();
        BizflowNode node;
        using (var scope = application.ServiceProvider.CreateScope())
        {
            // Each insert passes autoSave true, since otherwise nothing would be written before
            // the scope is disposed.
            node = await scope.ServiceProvider.GetRequiredService<IRepository<BizflowNode>>()
                .InsertAsync(new BizflowNode(), autoSave: true);
            var obtainTask = await scope.ServiceProvider.GetRequiredService<IRepository<SampleObtainTask>>()
                .InsertAsync(new SampleObtainTask(), autoSave: true);
            await scope.ServiceProvider.GetRequiredService<IRepository<SamplePreparationPlan>>()
                .InsertAsync(new SamplePreparationPlan { Id = "P1", ParName = "Water" }, autoSave: true);
            await scope.ServiceProvider.GetRequiredService<IRepository<SamplePreparationTask>>()
                .InsertAsync(new SamplePreparationTask { Id = "T1", SampleCode = "S1", ExecStas = "New" }, autoSave: true);

            // SampleObtainTask was inserted with Id 0, so a nonzero Id shows the database
            // generated the key.
            Assert.NotEqual(0, obtainTask.Id);
        }

        // A new scope gives a new DbContext, so GetListAsync reads the stored rows instead of
        // entities still tracked from the first scope.
        using (var scope = application.ServiceProvider.CreateScope())
        {
            var nodes = await scope.ServiceProvider.GetRequiredService<IRepository<BizflowNode>>().GetListAsync();
            // Exactly one BizflowNode must exist, with the Guid it received on insert.
            Assert.Equal(node.Id, Assert.Single(nodes).Id);
            // P1 and Water repeat the key already stored, so saving violates the primary key and
            // EF Core wraps the failure in DbUpdateException.
            await Assert.ThrowsAsync<DbUpdateException>(() => scope.ServiceProvider
                .GetRequiredService<IRepository<SamplePreparationPlan>>()
                .InsertAsync(new SamplePreparationPlan { Id = "P1", ParName = "Water" }, autoSave: true));
        }

        // A fresh scope is needed because the rejected plan stays tracked as Added in the previous
        // context and would be retried by any later save there.
        using (var scope = application.ServiceProvider.CreateScope())
        {
            // T2 has no SampleCode, so the required column makes the insert fail.
            await Assert.ThrowsAsync<DbUpdateException>(() => scope.ServiceProvider
                .GetRequiredService<IRepository<SamplePreparationTask>>()
                .InsertAsync(new SamplePreparationTask { Id = "T2", ExecStas = "New" }, autoSave: true));
        }
    }
}
