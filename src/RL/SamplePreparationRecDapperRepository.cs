/*
 * Runs raw SQL through Dapper on the database connection and current transaction of the EF Core
 * context. Each method first fetches both, so its query runs inside the surrounding unit of work.
 */
using Dapper;
using Ixlezo.TaskScheduling.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Repositories.Dapper;
using Volo.Abp.EntityFrameworkCore;

namespace Ixlezo.RL;
public class SamplePreparationRecDapperRepository : DapperRepository<RLWebDbContext>, ITransientDependency
{
 public SamplePreparationRecDapperRepository(
 IDbContextProvider<RLWebDbContext> dbContextProvider) : base(dbContextProvider)
 {

 }

 public virtual async Task<List<string>> GetAllMachineCodesAsync()
 {
  var dbConnection = await GetDbConnectionAsync().ConfigureAwait(false);
  // Passing this transaction makes Dapper use the unit of work's transaction.
  var dbTransaction = await GetDbTransactionAsync().ConfigureAwait(false);

  // With no filter, this returns MachineCode from every row, duplicates included.
  var result = await dbConnection.QueryAsync<string>(
   "select MachineCode from HY_SamplePreparationRec",
   transaction: dbTransaction).ConfigureAwait(false);

  return result.ToList();
 }

 public virtual async Task<int> UpdatePersonNamesAsync(string name)
 {
  var dbConnection = await GetDbConnectionAsync().ConfigureAwait(false);
  var dbTransaction = await GetDbTransactionAsync().ConfigureAwait(false);

  // This sets Name on every People row and returns the affected row count.
  return await dbConnection.ExecuteAsync(
   "update People set Name = @NewName",
   new { NewName = name },
   dbTransaction).ConfigureAwait(false);
 }
}
