/*
 * Splits an arithmetic formula string into tokens for the parser in derived classes. GetToken
 * reads myInputText from myInputTextIndex, moves the index past the token and returns its kind;
 * for numbers and resolved variables the value is left in myCurrentValue, which the caller must
 * read before asking for the next token. The three virtual predicates let subclasses decide which
 * bare names are functions or special tokens and which $names are system variables, and they may
 * record side data while the token is read.
 */
using System;

namespace CYDETOR.TelroNex.Evaluator
{
    public class Evaluator
    {
        /// <summary>
        /// Shared scanning state; FloatingPointEvaluator.Evaluate sets the text, its length and a
        /// zero index before the first GetToken call, and myToken holds the parser's current
        /// lookahead.
        /// </summary>
        protected TokenType myToken;
        protected String myInputText;
        protected int myInputTextIndex;
        protected int myInputTextLength;
        /// <summary>
        /// Value of the most recent Number or SysVar token, overwritten by the next one.
        /// </summary>
        protected decimal myCurrentValue;


        #region Virtual Functions, To Be Supplied By Derived Class

        /// <summary>
        /// Default hooks reject everything, so without overrides every bare name other than IF is
        /// UndefinedFunction and every $NAME is InvalidSysVar.
        /// </summary>
        protected virtual bool IsFunction(String token) { return false; }

        protected virtual bool IsSpecialToken(String token) { return false; }

        protected virtual bool IsSystemVariable(String token) { return false; }

        #endregion

        /// <summary>
        /// Whitespace (space, tab, CR, LF) is skipped first; once the index reaches the length,
        /// every further call returns EndOfLine.
        /// </summary>
        protected TokenType GetToken()
        {
            char charString;

            // Skip leading space
            while (myInputTextIndex < myInputTextLength)
            {
                charString = myInputText[myInputTextIndex];
                if (charString != ' ' && charString != '\t' &&
                    charString != '\r' && charString != '\n') break;
                myInputTextIndex++;
            }

            // Return EndOfLine_ if reach end of strings
            if (myInputTextIndex >= myInputTextLength)
                return TokenType.EndOfLine;

            // Check first character in the next token
            charString = myInputText[myInputTextIndex];

            /***** Check Number *****/

            if (charString >= '0' && charString <= '9')
            {
                // A number must start with a digit, so '.5' is not read as a number and falls
                // through to InvalidChar.
                String numString = charString.ToString();
                Boolean decimal_pt = false;
                myInputTextIndex++;

                // This will accept string of format MyDigit*[.MyDigit*]
                while (myInputTextIndex < myInputTextLength)
                {
                    charString = myInputText[myInputTextIndex];
                    // Digits are always taken; a '.' is taken only while no point has been seen,
                    // so '1.2.3' stops before the second point and leaves '.3' for the next call.
                    if ((charString < '0' || charString > '9') && (decimal_pt || charString != '.'))
                        break;
                    numString += charString.ToString();
                    myInputTextIndex++;
                    if (charString == '.') decimal_pt = true;
                }

                // Parsing with the invariant culture makes '.' the decimal separator whatever the
                // machine's regional settings are.
                myCurrentValue = System.Convert.ToDecimal(numString, System.Globalization.CultureInfo.InvariantCulture);

                // Handle percentage numbers
                if (myInputTextIndex < myInputTextLength)
                {
                    charString = myInputText[myInputTextIndex];
                    // A '%' directly after the digits divides by 100, so '12.5%' yields 0.125 as a
                    // single Number token.
                    if (charString == '%')
                    {
                        myInputTextIndex++;
                        myCurrentValue /= (decimal)100;
                    }
                }
                return TokenType.Number;
            }

            // Handle Dollar 
            if (charString == '$')
            {
                // A system variable is '$' followed by a letter or underscore and then letters,
                // digits or underscores; the name passed on excludes the '$'.
                myInputTextIndex ++;
                String strVariable = "";

                if (myInputTextIndex < myInputTextLength)
                {
                    charString = myInputText[myInputTextIndex];
                    if ((charString >= 'a' && charString <= 'z') ||
                        (charString >= 'A' && charString <= 'Z') ||
                        charString == '_')
                    {
                        strVariable += charString.ToString();
                        myInputTextIndex++;

                        while (myInputTextIndex < myInputTextLength)
                        {
                            charString = myInputText[myInputTextIndex];
                            if ((charString < 'a' || charString > 'z') &&
                                (charString < 'A' || charString > 'Z') &&
                                (charString < '0' || charString > '9') &&
                                charString != '_')
                                break;
                            strVariable += charString.ToString();
                            myInputTextIndex++;
                        }

                        // A subclass may store the variable's value in myCurrentValue here, as
                        // NumberEvaluator does, so the parser can push it exactly as it pushes a
                        // number.
                        if (IsSystemVariable(strVariable))
                        {
                            return TokenType.SysVar;
                        }
                        else
                        {
                            return TokenType.InvalidSysVar;
                        }
                    }
                    else
                    {
                        // '$' followed by a digit, a symbol or the end of the text is never a
                        // variable.
                        return TokenType.InvalidSysVar;
                    }
                }
                else
                {
                    return TokenType.InvalidSysVar;
                }
            }

            /***** Check Function Name *****/

            if ((charString >= 'a' && charString <= 'z') ||
                (charString >= 'A' && charString <= 'Z') ||
                (charString == '_'))
            {
                // Bare names have no '$' and are classified in order: IF, then function, then
                // special token; the first match wins.
                String functionName = charString.ToString();
                myInputTextIndex++;

                // This will accept function name of the format A[0-9]*
                while (myInputTextIndex < myInputTextLength)
                {
                    charString = myInputText[myInputTextIndex];
                    if ((charString < 'a' || charString > 'z') &&
                        (charString < 'A' || charString > 'Z') &&
                        (charString < '0' || charString > '9') &&
                        charString != '_')
                        break;
                    functionName += charString.ToString();
                    myInputTextIndex++;
                }

                // Check if it is 'If Function'
                if (String.Compare(functionName, "IF", true) == 0)
                {
                    // Checked before the subclass hooks, so IF in any letter case is reported as
                    // IF whatever IsFunction would say.
                    return TokenType.IF;
                }

                if (IsFunction(functionName))
                {
                    return TokenType.Function;
                }

                if (IsSpecialToken(functionName))
                {
                    return TokenType.SpecialToken;
                }

                // A bare name such as ITEMTOTAL written without '$' ends up here rather than as a
                // system variable.
                return TokenType.UndefinedFunction;
            }

            if (charString == '+')
            {
                myInputTextIndex++;
                return TokenType.Plus;
            }

            if (charString == '-')
            {
                myInputTextIndex++;
                return TokenType.Minus;
            }

            if (charString == '*')
            {
                myInputTextIndex++;
                return TokenType.Multiply;
            }

            if (charString == '/')
            {
                myInputTextIndex++;
                return TokenType.Divide;
            }

            if (charString == '(')
            {
                myInputTextIndex++;
                return TokenType.LeftParen;
            }

            if (charString == ')')
            {
                myInputTextIndex++;
                return TokenType.RightParen;
            }

            if (charString == ',')
            {
                myInputTextIndex++;
                return TokenType.Comma;
            }

            if (charString == '=')
            {
                myInputTextIndex++;
                return TokenType.EQ;
            }

            if (charString == '<' || charString == '>')
            {
                myInputTextIndex++;
                // One character of lookahead turns '<' or '>' into LE or GE when '=' follows; a
                // lone '=' is EQ, and '==' reads as two EQ tokens.
                bool orEqual = myInputTextIndex < myInputTextLength && myInputText[myInputTextIndex] == '=';
                if (orEqual) myInputTextIndex++;
                if (charString == '<')
                    return orEqual ? TokenType.LE : TokenType.LT;
                return orEqual ? TokenType.GE : TokenType.GT;
            }

            // The index is not advanced here, so calling again returns InvalidChar for the same
            // character.
            return TokenType.InvalidChar;
        }
    }
}
