// Stand-in for ABP's Volo.Abp.EntityFrameworkCore, Volo.Abp.Data, Volo.Abp.Dapper and
// Volo.Abp.Ddd.Domain packages, which NuGet does not serve here: only the members that this
// project calls, handing the work on to EF Core. The DI scope is the unit of work.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.Data;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Modularity;

namespace Volo.Abp.Data
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public class ConnectionStringNameAttribute : Attribute
    {
        public string Name { get; }

        public ConnectionStringNameAttribute(string name)
        {
            Name = name;
        }
    }
}

namespace Volo.Abp.EntityFrameworkCore
{
    public interface IEfCoreDbContext
    {
        DatabaseFacade Database { get; }
    }

    /// <summary>
    /// Unlike ABP's AbpDbContext, which adds data filters, auditing and event handling on save,
    /// this base only passes the options on to DbContext.
    /// </summary>
    public abstract class AbpDbContext<TDbContext> : DbContext, IEfCoreDbContext
        where TDbContext : DbContext
    {
        protected AbpDbContext(DbContextOptions<TDbContext> options) : base(options)
        {
        }
    }

    public interface IDbContextProvider<TDbContext>
        where TDbContext : IEfCoreDbContext
    {
        Task<TDbContext> GetDbContextAsync();
    }

    public class ScopedDbContextProvider<TDbContext> : IDbContextProvider<TDbContext>
        where TDbContext : IEfCoreDbContext
    {
        private readonly IServiceProvider _serviceProvider;

        public ScopedDbContextProvider(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        /// <summary>
        /// ABP's provider takes the DbContext from the current unit of work and throws outside one;
        /// this one resolves it from the DI scope that created the provider.
        /// </summary>
        public Task<TDbContext> GetDbContextAsync()
        {
            return Task.FromResult(_serviceProvider.GetRequiredService<TDbContext>());
        }
    }

    public class AbpDbContextConfigurationContext
    {
        public string ConnectionString { get; }

        public DbContextOptionsBuilder DbContextOptions { get; }

        public AbpDbContextConfigurationContext(string connectionString, DbContextOptionsBuilder dbContextOptions)
        {
            ConnectionString = connectionString;
            DbContextOptions = dbContextOptions;
        }
    }

    public class AbpDbContextOptions
    {
        internal Action<AbpDbContextConfigurationContext> ConfigureAction { get; private set; }

        public void Configure(Action<AbpDbContextConfigurationContext> action)
        {
            ConfigureAction = action;
        }
    }

    public class AbpDbContextRegistrationOptionsBuilder
    {
        internal bool IncludeAllEntities { get; private set; }

        // The stand-in knows no aggregate roots, so without includeAllEntities no repository is added.
        public void AddDefaultRepositories(bool includeAllEntities = false)
        {
            IncludeAllEntities = includeAllEntities;
        }
    }

    public static class AbpEfCoreServiceCollectionExtensions
    {
        public static IServiceCollection AddAbpDbContext<TDbContext>(
            this IServiceCollection services,
            Action<AbpDbContextRegistrationOptionsBuilder> optionsBuilder = null)
            where TDbContext : AbpDbContext<TDbContext>
        {
            services.AddScoped(serviceProvider =>
            {
                var configuration = serviceProvider.GetRequiredService<IConfiguration>();
                var name = typeof(TDbContext).GetCustomAttribute<ConnectionStringNameAttribute>()?.Name ?? "Default";
                var builder = new DbContextOptionsBuilder<TDbContext>();
                // Connection strings come straight from IConfiguration, falling back to Default;
                // ABP resolves them through its connection string resolver.
                serviceProvider.GetRequiredService<IOptions<AbpDbContextOptions>>().Value.ConfigureAction?.Invoke(
                    new AbpDbContextConfigurationContext(
                        configuration.GetConnectionString(name) ?? configuration.GetConnectionString("Default"),
                        builder));
                return builder.Options;
            });
            services.AddScoped<TDbContext>();

            var options = new AbpDbContextRegistrationOptionsBuilder();
            optionsBuilder?.Invoke(options);
            if (options.IncludeAllEntities)
            {
                var entityTypes = typeof(TDbContext).GetProperties()
                    .Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(DbSet<>))
                    .Select(p => p.PropertyType.GenericTypeArguments[0]);
                foreach (var entityType in entityTypes)
                {
                    services.AddTransient(
                        typeof(IRepository<>).MakeGenericType(entityType),
                        typeof(EfCoreRepository<,>).MakeGenericType(typeof(TDbContext), entityType));
                }
            }

            return services;
        }
    }

    public class AbpEntityFrameworkCoreModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            context.Services.AddTransient(typeof(IDbContextProvider<>), typeof(ScopedDbContextProvider<>));
        }
    }
}

namespace Volo.Abp.EntityFrameworkCore.Modeling
{
    public static class AbpEntityTypeBuilderExtensions
    {
        // ABP maps the columns of its base entity types here; the entities of this project derive
        // from none of them, so the builder is left as it is.
        public static void ConfigureByConvention(this EntityTypeBuilder b)
        {
        }
    }
}

namespace Volo.Abp.Domain.Repositories
{
    public interface IRepository<TEntity>
        where TEntity : class
    {
        Task<TEntity> InsertAsync(TEntity entity, bool autoSave = false);

        Task<List<TEntity>> GetListAsync();
    }
}

namespace Volo.Abp.Domain.Repositories.EntityFrameworkCore
{
    public class EfCoreRepository<TDbContext, TEntity> : IRepository<TEntity>
        where TDbContext : DbContext, IEfCoreDbContext
        where TEntity : class
    {
        private readonly IDbContextProvider<TDbContext> _dbContextProvider;

        public EfCoreRepository(IDbContextProvider<TDbContext> dbContextProvider)
        {
            _dbContextProvider = dbContextProvider;
        }

        /// <summary>
        /// Without autoSave the entity is only added to the change tracker; ABP would save it when
        /// the unit of work completes, but here nothing saves it until SaveChangesAsync is called
        /// on the same context.
        /// </summary>
        public async Task<TEntity> InsertAsync(TEntity entity, bool autoSave = false)
        {
            var dbContext = await _dbContextProvider.GetDbContextAsync();
            var entry = await dbContext.Set<TEntity>().AddAsync(entity);
            if (autoSave)
            {
                await dbContext.SaveChangesAsync();
            }

            return entry.Entity;
        }

        public async Task<List<TEntity>> GetListAsync()
        {
            var dbContext = await _dbContextProvider.GetDbContextAsync();
            return await dbContext.Set<TEntity>().ToListAsync();
        }
    }
}

namespace Volo.Abp.Domain.Repositories.Dapper
{
    public abstract class DapperRepository<TDbContext>
        where TDbContext : IEfCoreDbContext
    {
        private readonly IDbContextProvider<TDbContext> _dbContextProvider;

        protected DapperRepository(IDbContextProvider<TDbContext> dbContextProvider)
        {
            _dbContextProvider = dbContextProvider;
        }

        protected async Task<IDbConnection> GetDbConnectionAsync()
        {
            return (await _dbContextProvider.GetDbContextAsync()).Database.GetDbConnection();
        }

        protected async Task<IDbTransaction> GetDbTransactionAsync()
        {
            return (await _dbContextProvider.GetDbContextAsync()).Database.CurrentTransaction?.GetDbTransaction();
        }
    }
}
