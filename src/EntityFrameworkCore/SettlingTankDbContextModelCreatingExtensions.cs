/*
 * Maps the module's five entities onto tables. Each table name is a prefix plus a fixed name,
 * placed in a shared schema. The prefix and schema default to SettlingTankDbProperties, and a
 * caller may change them through optionsAction before any entity is configured. Each entity also
 * gets ABP's conventional configuration for the properties it inherits.
 */
using System;
using Zalvotia.Ics.SettlingTank.Clients;
using Zalvotia.Ics.SettlingTank.Records;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Zalvotia.Ics.SettlingTank.EntityFrameworkCore
{
    public static class SettlingTankDbContextModelCreatingExtensions
    {
        public static void ConfigureSettlingTank(
            this ModelBuilder builder,
            Action<SettlingTankModelBuilderConfigurationOptions>? optionsAction = null)
        {
            // Throws at once on a null builder instead of failing inside the mapping calls.
            Check.NotNull(builder, nameof(builder));

            var options = new SettlingTankModelBuilderConfigurationOptions(
                SettlingTankDbProperties.DbTablePrefix,
                SettlingTankDbProperties.DbSchema
            );

            // Runs before any entity is mapped, so a changed prefix or schema affects every table;
            // with a prefix of "St" and a null schema, the first table becomes
            // "StSettlingTankClients".
            optionsAction?.Invoke(options);
            builder.Entity<SettlingTankClient>(b =>
            {
                b.ToTable(options.TablePrefix + "SettlingTankClients",
                    options.Schema);
                // Applies ABP's conventions for the entity's inherited members, such as audit,
                // tenant and concurrency columns, to whatever base types the entity has.
                b.ConfigureByConvention();
            });

            builder.Entity<SettlingTankRecord>(b =>
            {
                b.ToTable(options.TablePrefix + "SettlingTankRecords",
                    options.Schema);
                b.ConfigureByConvention();
            });
            builder.Entity<SettlingTankClientVerificationSetting>(b =>
            {
                b.ToTable(options.TablePrefix + "SettlingTankClientVerificationSettings",
                    options.Schema);
                b.ConfigureByConvention();
            });
            builder.Entity<SettlingTankClientAlarmSetting>(b =>
            {
                b.ToTable(options.TablePrefix + "SettlingTankClientAlarmSettings",
                    options.Schema);
                b.ConfigureByConvention();
            });

            builder.Entity<SettlingTankAlertRecord>(b =>
            {
                b.ToTable(options.TablePrefix + "SettlingTankAlertRecords", options.Schema);
                // Same pattern as the other four entities: prefixed table name in the shared
                // schema, then the conventions.
                b.ConfigureByConvention();
            });
        }
    }
}
