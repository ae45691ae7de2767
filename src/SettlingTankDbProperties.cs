/*
 * Settable table prefix and schema, defaulting to no prefix and no schema.
 */
namespace Zalvotia.Ics.SettlingTank;

public static class SettlingTankDbProperties
{
    public static string DbTablePrefix { get; set; } = "";

    public static string DbSchema { get; set; } = null;
}
