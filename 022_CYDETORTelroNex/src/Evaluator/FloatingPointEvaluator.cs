/*
 * Evaluates a decimal arithmetic formula with a recursive-descent parser driven by the tokens from
 * Evaluator.GetToken. Each Prod_ method matches one grammar rule against the lookahead in myToken,
 * pushes parsed values onto a fixed operand stack and operators onto an operator stack, and folds
 * each binary operation as soon as its right operand is complete. Multiplication and division bind
 * tighter than addition and subtraction, both associate left, and unary minus binds tighter than
 * either. A derived class adds functions by overriding FunctionProduction, which runs after the
 * function name and the token after it have been read.
 */
using System;
using System.Collections.Generic;

namespace CYDETOR.TelroNex.Evaluator
{
    public class FloatingPointEvaluator : Evaluator
    {
        protected String myFunctionName;

        // Stack for operand
        private const int MaxOpand = 100;
        /// <summary>
        /// Operand and operator stacks; each index field points at the top element, and -1 means
        /// empty.
        /// </summary>
        private decimal[] myOpandStack = new decimal[MaxOpand];
        private int myOpandIndex;
        
        // Stack for operator
        private const int MaxOptor = 100;
        private TokenType[] myOptorStack = new TokenType[MaxOptor];
        private int myOptorIndex;

        /// <summary>
        /// Evaluate the expression. Return true if evaluation is successful
        /// and false if have error with the expression in inputText
        /// </summary>
        /// <param name="inputText">The string that contains the expression</param>
        /// <param name="result">The result of the evaluation</param>
        /// <returns>True if evaluation is successfull and false otherwise</returns>
        public bool Evaluate(String inputText, ref decimal result)
        {
            bool returnValue;
            // Resetting both indexes discards anything left from a previous failed parse, so one
            // instance can be reused formula after formula.
            myOpandIndex = -1;
            myOptorIndex = -1;
            myInputText = inputText;
            myInputTextLength = inputText.Length;
            myInputTextIndex = 0;

            // Get the first token
            myToken = GetToken();
            // Success also requires that the parse consumed the whole text: '1 + 2 )' parses '1 +
            // 2' but then sees RightParen instead of EndOfLine and returns false.
            if (Prod_e() && myToken == TokenType.EndOfLine)
            {
                // After a full parse the single remaining operand is the value of the formula.
                result = PopOpand();
                returnValue = true;
            }
            else
            {
                returnValue = false;
            }
            return returnValue;
        }

        protected void PushOpand(decimal opand)
        {
            // Pre-increments, then throws if the new index is MaxOpand - 1 or more, so indexes 0
            // to 98 are usable.
            if (++myOpandIndex >= MaxOpand - 1)
                throw new InvalidOperationException("Internal Operand Stack overflow.");
            myOpandStack[myOpandIndex] = opand;
        }

        protected decimal PopOpand()
        {
            // An exception here or from a push is not caught by Evaluate and reaches its caller.
            if (myOpandIndex < 0)
                throw new InvalidOperationException("Internal Operand Stack underflow.");
            return myOpandStack[myOpandIndex--];
        }

        protected void PushOptor(TokenType token)
        {
            if (++myOptorIndex >= MaxOptor - 1)
                throw new InvalidOperationException("Internal Operator Stack overflow.");
            myOptorStack[myOptorIndex] = token;
        }

        protected TokenType PopOptor()
        {
            if (myOptorIndex < 0)
                throw new InvalidOperationException("Internal Operator Stack underflow.");
            return myOptorStack[myOptorIndex--];
        }

        /// <summary>
        /// An expression must start with a token that can begin a term; Prod_t checks the same
        /// start set.
        /// </summary>
        protected bool Prod_e()
        {
            // e -> t es
            if (myToken == TokenType.Minus ||
                myToken == TokenType.LeftParen ||
                myToken == TokenType.Number ||
                myToken == TokenType.Function ||
                myToken == TokenType.SysVar)
            {
                if (Prod_t() && Prod_es()) return true;
            }

            return false;
        }

        protected bool Prod_es()
        {
            // es -> ao t es
            if (myToken == TokenType.Minus || myToken == TokenType.Plus)
            {
                if (Prod_ao() && Prod_t())
                {
                    // The right operand is on top, so it is popped first and v1 - v2 keeps the
                    // written order.
                    decimal v2 = PopOpand();
                    decimal v1 = PopOpand();
                    TokenType tk = PopOptor();

                    if (tk == TokenType.Plus)
                    {
                        PushOpand(v1 + v2);
                    }
                    else if (tk == TokenType.Minus)
                    {
                        PushOpand(v1 - v2);
                    }
                    else
                    {
                        throw new InvalidOperationException("Illegal operator stack.");
                    }
                    // Folding before recursing makes the operators left-associative: 10 - 3 - 2
                    // becomes (10 - 3) - 2 = 5, not 10 - (3 - 2) = 9.
                    return Prod_es();
                }
            }

            // es -> epsilon
            if (myToken == TokenType.RightParen ||
                myToken == TokenType.Comma ||
                myToken == TokenType.EndOfLine ||
                myToken == TokenType.LT ||
                myToken == TokenType.LE ||
                myToken == TokenType.EQ ||
                myToken == TokenType.GT ||
                myToken == TokenType.GE)
            {
                // Tokens that may legally follow an expression; comparison tokens are accepted
                // here because NumberEvaluator continues after an argument expression with a
                // comparison.
                return true;
            }

            return false;
        }

        protected bool Prod_t()
        {
            //  t -> f ts
            if (myToken == TokenType.Minus ||
                myToken == TokenType.LeftParen ||
                myToken == TokenType.Number ||
                myToken == TokenType.Function ||
                myToken == TokenType.SysVar)
            {
                // In 2 + 3 * 4, the Prod_t for 3 also consumes '* 4' through Prod_ts, so the
                // result is 14 and not 20.
                if (Prod_f()) return Prod_ts();
            }

            return false;
        }

        protected bool Prod_ts()
        {
            // ts -> mo f ts
            if (myToken == TokenType.Multiply || myToken == TokenType.Divide)
            {
                if (Prod_mo() && Prod_f())
                {
                    decimal v2 = PopOpand();
                    decimal v1 = PopOpand();
                    TokenType tk = PopOptor();
                    if (tk == TokenType.Multiply)
                    {
                        PushOpand(v1 * v2);
                    }
                    else if (tk == TokenType.Divide)
                    {
                        // Decimal division by zero throws DivideByZeroException, which Evaluate
                        // does not catch.
                        PushOpand(v1 / v2);
                    }
                    else
                    {
                        throw new InvalidOperationException("Illegal operator stack.");
                    }
                    return Prod_ts();
                }
            }

            // ts -> epsilon 
            if (myToken == TokenType.Minus ||
                myToken == TokenType.Plus ||
                myToken == TokenType.RightParen ||
                myToken == TokenType.Comma ||
                myToken == TokenType.EndOfLine ||
                myToken == TokenType.LT ||
                myToken == TokenType.LE ||
                myToken == TokenType.EQ ||
                myToken == TokenType.GT ||
                myToken == TokenType.GE)
            {
                // Follow set for a term: everything allowed after an expression plus '+' and '-',
                // which Prod_es then handles.
                return true;
            }

            return false;
        }

        protected bool Prod_f()
        {
            // f -> p
            if (myToken == TokenType.LeftParen ||
                myToken == TokenType.Number ||
                myToken == TokenType.Function ||
                myToken == TokenType.SysVar)
            {
                if (Prod_p()) return true;
            }

            if (myToken == TokenType.Minus)
            {
                // A single leading minus negates the primary that follows, so -2 * 3 parses as
                // (-2) * 3; a second minus, as in --2, fails because Prod_p does not accept Minus.
                myToken = GetToken();
                if (Prod_p())
                {
                    PushOpand(-PopOpand());
                    return true;
                }
                return false;
            }

            return false;
        }

        protected bool Prod_ao()
        {
            // ao -> +
            if (myToken == TokenType.Minus ||
                myToken == TokenType.Plus)
            {
                PushOptor(myToken);
                myToken = GetToken();
                return true;
            }
            return false;
        }

        protected bool Prod_mo()
        {
            // mo -> *
            if (myToken == TokenType.Multiply ||
                myToken == TokenType.Divide)
            {
                PushOptor(myToken);
                myToken = GetToken();
                return true;
            }

            return false;
        }

        protected bool Prod_p()
        {
            // p -> (e)
            if (myToken == TokenType.LeftParen)
            {
                myToken = GetToken();
                if (Prod_e() && myToken == TokenType.RightParen)
                {
                    myToken = GetToken();
                    return true;
                }
            }

            // p -> num
            else if (myToken == TokenType.Number ||
                myToken == TokenType.SysVar)
            {
                // For SysVar the value was already placed in myCurrentValue while GetToken
                // resolved the name, so variables are pushed just like literals.
                PushOpand(myCurrentValue);
                myToken = GetToken();
                return true;
            }
            
            // p -> f_name(arg list)
            else if (myToken == TokenType.Function)
            {
                // The token after the function name is read before FunctionProduction runs, so the
                // override finds the opening parenthesis in myToken.
                myToken = GetToken();
                return FunctionProduction();
            }
            
            return false;
        }

        /// <summary>
        /// Override this function to handle
        /// function production.
        /// </summary>
        /// <returns>True if function production is successful.</returns>
        protected virtual bool FunctionProduction()
        {
            // Without an override every function call fails the parse.
            return false;
        }
    }
}
