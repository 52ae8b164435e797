/*
 * Extends the formula parser with named functions and with variables supplied by the host. Names
 * after '$' are resolved by calling the SystemVarEvent delegate during tokenizing, and the
 * returned value goes straight into myCurrentValue for the parser to push. Function names are
 * recognised in IsFunction, which also records the upper-case name in myFunctionName;
 * FunctionProduction then parses the argument list, pops the argument values and pushes one
 * result. Calls may nest, e.g. ROUND(DISC($ITEMTOTAL, 10%), 0.05).
 */
using System;

namespace CYDETOR.TelroNex.Evaluator
{
    public class NumberEvaluator : FloatingPointEvaluator
    {
        /// <summary>
        /// Null until a host sets it; while it is null, every $NAME reference is invalid.
        /// </summary>
        IsSystemVarEvent mySystemVarEvent;

        public NumberEvaluator()
        {
            mySystemVarEvent = null;
        }

        public IsSystemVarEvent SystemVarEvent
        {
            get
            {
                return mySystemVarEvent;
            }
            set
            {
                mySystemVarEvent = value;
            }
        }

        /// <summary>
        /// Called by GetToken for each $NAME; the delegate returns true and the value when it knows
        /// the name.
        /// </summary>
        protected override bool IsSystemVariable(String token)
        {
            if (mySystemVarEvent != null)
            {
                decimal result = 0;
                if (mySystemVarEvent(token, ref result))
                {
                    // Stored in the shared current value, where Prod_p picks it up when it pushes
                    // the SysVar token.
                    myCurrentValue = result;
                    return true;
                }
            }
            return false;
        }

        protected override bool IsFunction(String token)
        {
            if (String.Compare(token, "DISC", true) == 0 ||
                String.Compare(token, "CEIL", true) == 0 ||
                String.Compare(token, "TRUNC", true) == 0 ||
                String.Compare(token, "ROUND", true) == 0 ||
                String.Compare(token, "IIF", true) == 0 ||
                String.Compare(token, "MAX", true) == 0 ||
                String.Compare(token, "MIN", true) == 0)
            {
                // Recorded at tokenizing time; a nested function name read later while parsing the
                // arguments overwrites this field.
                myFunctionName = token.ToUpper();
                return true;
            }

            return false;
        }

        //    FUNCTIONS
        //        Disc( price, disc_rate );
        //        Ceil( price, round_unit );
        //        Trunc( price, round_unit );
        //        Round( price, round_unit );
        //        Max( value_1, value_2, ..., value_n );
        //        Min( value_1, value_2, ..., value_n );
        //        Iif( cond_expr, true_expr, false_expr );
        //    END

        protected override bool FunctionProduction()
        {
            decimal v1, v2;
            // Local copy of the name, because parsing the arguments can reach nested calls that
            // overwrite myFunctionName; it is restored from here before the name is compared
            // again.
            String functionName = myFunctionName;
            if (myFunctionName == "DISC" ||
                myFunctionName == "CEIL" ||
                myFunctionName == "TRUNC" ||
                myFunctionName == "ROUND" ||
                myFunctionName == "IIF")
            {
                // These five functions share one parse: a first expression, then either a comma
                // and a second expression, or a comparison operator, which leads to the
                // conditional branch below.
                if (myToken == TokenType.LeftParen)
                {
                    myToken = GetToken();
                    if (Prod_e())
                    {
                        if (myToken == TokenType.Comma)
                        {
                            myToken = GetToken();
                            if (Prod_e() && myToken == TokenType.RightParen)
                            {
                                myFunctionName = functionName;
                                if (myFunctionName == "DISC")
                                {
                                    // Arguments come off the stack in reverse: v1 is the second
                                    // argument and v2 the first.
                                    v1 = PopOpand();
                                    v2 = PopOpand();
                                    // Price times one minus rate: DISC(200, 10%) pops 0.1 and 200
                                    // and pushes 200 * 0.9 = 180.
                                    PushOpand(v2 * ((decimal)1 - v1));
                                }
                                else if (myFunctionName == "CEIL" || myFunctionName == "TRUNC")
                                {
                                    v1 = PopOpand();
                                    v2 = PopOpand();

                                    decimal returnValue;
                                    // A rounding unit of zero returns the value unchanged and
                                    // skips the division.
                                    if (v1 == 0)
                                    {
                                        returnValue = v2;
                                    }
                                    else
                                    {
                                        // Counts whole units by truncating toward zero, then CEIL
                                        // adds one unit when anything was cut off: CEIL(12.31,
                                        // 0.5) gives 24 units = 12.0, below 12.31, so 12.5;
                                        // TRUNC(12.31, 0.5) stays 12.0.
                                        returnValue = v2 / v1;
                                        returnValue = decimal.Truncate(returnValue) * v1;

                                        if (myFunctionName == "CEIL" && returnValue < v2)
                                        {
                                            returnValue += v1;
                                        }
                                    }
                                    PushOpand(returnValue);
                                }
                                else if (myFunctionName == "ROUND")
                                {
                                    v1 = PopOpand();
                                    v2 = PopOpand();

                                    decimal returnValue;

                                    if (v1 == 0)
                                    {
                                        returnValue = v2;
                                    }
                                    else
                                    {
                                        // Rounds half up to a multiple of the unit: ROUND(12.35,
                                        // 0.1) truncates to 12.3, and 2 * 0.05 = 0.1 is not below
                                        // 0.1, so 12.4; ROUND(12.34, 0.1) gives 2 * 0.04 = 0.08
                                        // and stays 12.3.
                                        returnValue = v2 / v1;
                                        returnValue = decimal.Truncate(returnValue) * v1;
                                        if (2 * (v2 - returnValue) >= v1)
                                        {
                                            returnValue += v1;
                                        }
                                    }
                                    PushOpand(returnValue);
                                }
                                // Consumes the closing parenthesis so the caller's lookahead is
                                // the token after the call.
                                myToken = GetToken();
                                return true;
                            }
                        }
                        else if (myToken == TokenType.LT ||
                                 myToken == TokenType.LE ||
                                 myToken == TokenType.EQ ||
                                 myToken == TokenType.GT ||
                                 myToken == TokenType.GE)
                        {
                            bool result;
                            // Kept because myToken moves on when the right-hand side is parsed.
                            TokenType BOpera = myToken;

                            myToken = GetToken();
                            if (Prod_e())
                            {
                                // The left side of the condition is v2 and the right side v1, so
                                // v2 < v1 means left < right as written.
                                v1 = PopOpand();
                                v2 = PopOpand();

                                if (BOpera == TokenType.LT)
                                {
                                    result = v2 < v1;
                                }
                                else if (BOpera == TokenType.LE)
                                {
                                    result = v2 <= v1;
                                }
                                else if (BOpera == TokenType.EQ)
                                {
                                    result = v2 == v1;
                                }
                                else if (BOpera == TokenType.GT)
                                {
                                    result = v2 > v1;
                                }
                                else if (BOpera == TokenType.GE)
                                {
                                    result = v2 >= v1;
                                }
                                else
                                {
                                    throw new InvalidOperationException("Illegal boolean operator");
                                }

                                // The condition must be followed by a comma, the true expression,
                                // a comma, the false expression and a closing parenthesis.
                                if (myToken == TokenType.Comma)
                                {
                                    myToken = GetToken();
                                    if (Prod_e() && myToken == TokenType.Comma)
                                    {
                                        myToken = GetToken();
                                        if (Prod_e())
                                        {
                                            if (myToken == TokenType.RightParen)
                                            {
                                                // Both branches are evaluated in full before the
                                                // choice is made, and only the chosen value is
                                                // pushed: IIF($ITEMTOTAL > 1000, 5%, 0) yields 0.05
                                                // for an item total of 1200 and 0 for 800.
                                                v1 = PopOpand();
                                                v2 = PopOpand();
                                                // The true expression is below the false expression on the stack

                                                if (result)
                                                {
                                                    PushOpand(v2);
                                                }
                                                else
                                                {
                                                    PushOpand(v1);
                                                }
                                                myToken = GetToken();
                                                return true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if(myFunctionName == "MAX" || myFunctionName == "MIN")
            {
                // MAX and MIN take one or more arguments; MAX(7) is 7.
                if (myToken == TokenType.LeftParen)
                {
                    myToken = GetToken();
                    if (Prod_e())
                    {
                        // The running best is kept in a local instead of on the stack, and each
                        // further argument is popped right after it is parsed.
                        v2 = PopOpand();

                        while (myToken == TokenType.Comma)
                        {
                            myToken = GetToken();
                            if (!Prod_e()) return false;
                            // Restored because the argument just parsed may contain a nested
                            // function call.
                            myFunctionName = functionName;
                            v1 = PopOpand();
                            if (myFunctionName == "MAX")
                            {
                                if (v1 > v2) v2 = v1;
                            }
                            else   // MIN
                            {
                                // MIN(4, -2, 9): 4 is replaced by -2, 9 does not replace it,
                                // giving -2.
                                if (v1 < v2) v2 = v1;
                            }
                        }

                        if (myToken == TokenType.RightParen)
                        {
                            PushOpand(v2);
                            myToken = GetToken();
                            return true;
                        }
                    }
                }
            }

            // Any mismatch in the argument list ends here; the operand stack may still hold
            // partial values, which the next Evaluate discards by resetting its index.
            return false;
        }
    }
}
