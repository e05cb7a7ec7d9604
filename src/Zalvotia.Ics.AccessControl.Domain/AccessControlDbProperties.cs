/*
 * Naming settings: every table name starts with DbTablePrefix; DbSchema defaults to null.
 */
namespace Zalvotia.Ics.AccessControl;

public static class AccessControlDbProperties
{
    public static string DbTablePrefix { get; set; } = "AccessControl";

    public static string DbSchema { get; set; }
}
