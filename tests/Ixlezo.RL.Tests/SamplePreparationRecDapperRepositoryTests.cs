/*
 * Tests the Dapper repository against the application's SQLite database: reading machine codes
 * inside an open EF Core transaction and bulk renaming people. Both take the repository and the
 * DbContext from the same DI scope.
 */
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Ixlezo.RL.Tests;

public class SamplePreparationRecDapperRepositoryTests
{
    [Fact]
    public async Task GetAllMachineCodesAsync_sees_machine_codes_saved_in_the_open_transaction()
    {
        using var application = await RLWebModuleTests.StartAsync();
        using var scope = application.ServiceProvider.CreateScope();
        var dbContext = scope.ServiceProvider.GetRequiredService<RLWebDbContext>();
        // The two rows are saved but not committed, so the assertion holds only when the
        // repository reads through this scope's connection and transaction.
        using var transaction = await dbContext.Database.BeginTransactionAsync();
        dbContext.SamplePreparationRecs.AddRange(
            new SamplePreparationRec { MachineCode = "M1" },
            new SamplePreparationRec { MachineCode = "M2" });
        await dbContext.SaveChangesAsync();

        var machineCodes = await scope.ServiceProvider.GetRequiredService<SamplePreparationRecDapperRepository>()
            .GetAllMachineCodesAsync();

        // The expected order M1, M2 is the order in which the rows were added.
        Assert.Equal(new[] { "M1", "M2" }, machineCodes);
    }

    [Fact]
    public async Task UpdatePersonNamesAsync_renames_every_person_and_returns_the_count()
    {
        using var application = await RLWebModuleTests.StartAsync();
        using var scope = application.ServiceProvider.CreateScope();
        var dbContext = scope.ServiceProvider.GetRequiredService<RLWebDbContext>();
        var repository = scope.ServiceProvider.GetRequiredService<SamplePreparationRecDapperRepository>();

        // With the People table empty, the rename affects no rows and returns 0.
        Assert.Equal(0, await repository.UpdatePersonNamesAsync("Chen"));

        dbContext.People.AddRange(new Person { Name = "Li" }, new Person { Name = "Wang" }, new Person { Name = "Zhao" });
        await dbContext.SaveChangesAsync();

        // Three people were added, so every one is renamed and the count is 3.
        Assert.Equal(3, await repository.UpdatePersonNamesAsync("Chen"));
        // AsNoTracking reads the names from the database; tracked instances would still hold Li,
        // Wang and Zhao, because the Dapper update bypasses the change tracker.
        Assert.All(await dbContext.People.AsNoTracking().ToListAsync(), person => Assert.Equal("Chen", person.Name));
    }
}
