/*
 * Five item package actions numbered zero to four. Inside this namespace the name Action refers to
 * this enum rather than System.Action.
 */
using System;

namespace CYDETOR.TelroNex.Stock.ItemPackage
{
    public enum Action
    {
        New,
        View,
        Edit,
        Cancel,
        Delete
    }
}
