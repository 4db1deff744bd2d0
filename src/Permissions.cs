using System;

/// <summary>
/// The permissions of a user, stored as a number in the users table. A user preconfigured by the Web Platform Installer holds -1 until the install.
/// </summary>
[Flags]
public enum Permissions
{
    /// <summary>
    /// A single bit, so test it with a bitwise AND because values may combine flags.
    /// </summary>
    Administrator = 1
}
