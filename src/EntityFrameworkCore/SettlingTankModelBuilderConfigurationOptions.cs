/*
 * Options for the module's table mapping. Prefix and schema go straight to ABP's base options; the
 * defaults are an empty prefix and no schema.
 */
using JetBrains.Annotations;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Zalvotia.Ics.SettlingTank.EntityFrameworkCore
{
    public class SettlingTankModelBuilderConfigurationOptions : AbpModelBuilderConfigurationOptions
    {
        public SettlingTankModelBuilderConfigurationOptions(
            [NotNull] string tablePrefix = "",
            [CanBeNull] string schema = null)
            : base(
                tablePrefix,
                schema)
        {
        }
    }
}
