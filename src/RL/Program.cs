/*
 * Starts the ABP application on RLWebModule, reading configuration from the program's base
 * directory, and creates the database if it is absent. In one DI scope it prints each machine code
 * the Dapper repository returns and, given an argument, prints what UpdatePersonNamesAsync returns
 * for the first one.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;

namespace Ixlezo.RL;

public class Program
{
    public static async Task Main(string[] args)
    {
        using var application = await AbpApplicationFactory.CreateAsync<RLWebModule>(options =>
            options.Configuration.BasePath = AppContext.BaseDirectory);
        await application.InitializeAsync();

        using (var scope = application.ServiceProvider.CreateScope())
        {
            // EnsureCreatedAsync only builds tables for a missing database; it never migrates an
            // existing one.
            await scope.ServiceProvider.GetRequiredService<RLWebDbContext>().Database.EnsureCreatedAsync();

            var repository = scope.ServiceProvider.GetRequiredService<SamplePreparationRecDapperRepository>();
            foreach (var machineCode in await repository.GetAllMachineCodesAsync())
            {
                Console.WriteLine(machineCode);
            }

            if (args.Length > 0)
            {
                Console.WriteLine(await repository.UpdatePersonNamesAsync(args[0]));
            }
        }

        await application.ShutdownAsync();
    }
}
