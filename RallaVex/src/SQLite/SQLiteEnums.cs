/*
 * Enumerations used with the SQLite wrapper: table-change actions, flags for opening a connection
 * and flags for creating tables.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Linq.Expressions;

namespace SQLite
{    
    public enum NotifyTableChangedAction
    {
        Insert,
        Update,
        Delete,
    }

    /// <summary>
    /// ReadOnly through PrivateCache carry the same values as SQLite's sqlite3_open_v2 flags.
    /// </summary>
    [Flags]
    public enum SQLiteOpenFlags
    {
        ReadOnly = 1, ReadWrite = 2, Create = 4,
        NoMutex = 0x8000, FullMutex = 0x10000,
        SharedCache = 0x00020000, PrivateCache = 0x00040000,
        ProtectionComplete = 0x00100000,
        ProtectionCompleteUnlessOpen = 0x00200000,
        ProtectionCompleteUntilFirstUserAuthentication = 0x00300000,
        ProtectionNone = 0x00400000
    }

    [Flags]
    public enum CreateFlags
    {
        None = 0,
        ImplicitPK = 1,
        ImplicitIndex = 2,
        /// <summary>
        /// ImplicitPK | ImplicitIndex, 1 + 2 = 3.
        /// </summary>
        AllImplicit = 3,

        AutoIncPK = 4,

        FullTextSearch3 = 0x100,
        FullTextSearch4 = 0x200,
    }
}
