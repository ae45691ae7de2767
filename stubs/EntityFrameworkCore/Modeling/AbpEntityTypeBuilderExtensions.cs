// Stand-in for Volo.Abp.EntityFrameworkCore, which NuGet does not serve here.
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.MultiTenancy;

namespace Volo.Abp.EntityFrameworkCore.Modeling;

public static class AbpEntityTypeBuilderExtensions
{
    /// <summary>
    /// Maps only TenantId; ABP also maps audit properties.
    /// </summary>
    public static void ConfigureByConvention(this EntityTypeBuilder b)
    {
        if (typeof(IMultiTenant).IsAssignableFrom(b.Metadata.ClrType))
        {
            b.Property(nameof(IMultiTenant.TenantId)).HasColumnName(nameof(IMultiTenant.TenantId));
        }
    }
}
