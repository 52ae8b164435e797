/*
 * Lists six actions on a gift rule document, New through Uncancel, numbered 0 to 5. Inside this
 * namespace, this enum is found before System.Action.
 */
using System;

namespace CYDETOR.TelroNex.GiftRule {
    public enum Action {
        New,
        View,
        Edit,
        Delete,
        Cancel,
        Uncancel
    }
}
