/*
 * Token kinds for an arithmetic and comparison expression scanner, including error kinds, plus a
 * callback that may supply a system variable's decimal value through its ref argument.
 */
using System.Data.SqlTypes;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ContextException;

namespace CYDETOR.TelroNex.Evaluator
{
    public delegate bool IsSystemVarEvent(string token, ref decimal result);

    public enum TokenType
    {
        Number,
        LeftParen,
        RightParen,
        Minus,
        Plus, 
        Multiply, 
        Divide, 
        SysVar, 
        Function, 
        SpecialToken, 
        Comma , 
        EndOfLine, 
        InvalidSysVar, 
        UndefinedFunction,
        InvalidChar,
        LT,//<
        LE, //<=
        EQ, //=
        GT, //>
        GE, //>=
        IF // if()
    }
}
