using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace IxmeLin
{
    /// <summary>
    /// Evaluates typed cell arithmetic in three passes: brackets first, then left-to-right * and /,
    /// then left-to-right + and -. Intermediate results are kept as strings between passes.
    /// </summary>
    class MathExpressionParser
    {
        /// <summary>
        /// The two arrays are parallel: an operator's index here selects its lambda in _operations,
        /// so the order must stay the same in both.
        /// </summary>
        private string[] _operators = { "-", "+", "/", "*" };
        private Func<double, double, double>[] _operations = {
        (a1, a2) => a1 - a2,
        (a1, a2) => a1 + a2,
        (a1, a2) => a1 / a2,
        (a1, a2) => a1 * a2,
    };

        /// <summary>
        /// This method will parse a string expression from the user to its
        /// due value based on how math is parsed. e.g. (9/3*2) = 6.
        /// </summary>
        /// <param name="mathExpression">
        /// math expression to be parsed
        /// </param>
        /// <returns>
        /// value of the math expression after it's parsed.
        /// </returns>
        public double Eval(string mathExpression)
        {
            string mathExp = mathExpression;
            // Certain replacements need to be set to accomidate for
            // AutoCAD's internal calculator. AutoCAD allows repeated combination
            // of positive and negative symbols to no end. This will eliminate the
            // abiguity see summary.
            mathExp = mathExp.Replace("++", "+");
            // The replacements run once each and in this order, so longer runs only partly
            // collapse. For example "1---2" becomes "1+-2", not "1-2", and then tokenizes as "+"
            // followed by "-" with no value between them.
            mathExp = mathExp.Replace("+-", "-");
            mathExp = mathExp.Replace("-+", "-");
            mathExp = mathExp.Replace("--", "+");
            // An empty or all-space input yields no tokens and evaluates to 0.
            var tokens = getTokens(mathExp);
            if (!tokens.Any()) return 0;

            // replace negative beginning in the expression.
            if (tokens[0] == "+" || tokens[0] == "-")
                tokens.Insert(0, "0.0");
            // Stage 1 - find brackets and replace them with the evaluation of what's in side em.
            int index = 0;
            var newTokens = new List<string>();
            while (index < tokens.Count) 
            {
                var cur = tokens[index];
                if (cur == "(") {
                    // is "(", find mathing ")" and evaluate it seperately and add it
                    string subExpression = getSubExpression(tokens, ref index);
                    // The recursive result goes back in as text through the current culture's
                    // ToString and is read again with double.Parse. A leading sign inside the
                    // brackets is handled because the sub-expression gets its own "0.0" prefix.
                    newTokens.Add(Eval(subExpression).ToString());
                }
                else if (cur == ")") {
                    // only reached when there are tokens out of "bracket scope"
                    throw new ArgumentException("Mis-matched parentheses in expression");
                }
                else {
                    newTokens.Add(cur);
                    index++;
                }
            }
            tokens = newTokens;
            if (tokens.Count == 1)
                return double.Parse(tokens[0]);

            // Stage 2 multiplication and division process.
            newTokens = new List<string>();
            index = 0;
            while (index < tokens.Count) {
                var cur = tokens[index];
                // A "*" or "/" folds into the value already pushed, so 9/3*2 gives (9/3)*2 = 6. A
                // leading operator here leaves newTokens empty, and a trailing one leaves no right
                // operand, so both throw.
                if (cur == "*" || cur == "/")
                {
                    // pop last value and get current value.
                    var previousValue = double.Parse(newTokens.Last());
                    // A negative right operand such as "2*-3" arrives as a separate "-" token, so
                    // the sign is taken from it and the value from the token after it.
                    int step = 2;
                    double sign = 1.0;
                    if (tokens[index + 1] == "-")
                    {
                        sign = -1.0;
                        step = 3;
                    }
                    var currentValue = sign * double.Parse(tokens[index + step - 1]);

                    // evaluate them and replace it with the last value and skip the next value.
                    var op = _operations[_operators.ToList().IndexOf(cur)];
                    // check for divide by zero.
                    if (currentValue == 0 && cur == "/") throw new DivideByZeroException();
                    // The result is written over the left operand instead of being appended, so
                    // the next * or / in a chain sees it as its left value.
                    newTokens[newTokens.Count - 1] = op(previousValue, currentValue).ToString();
                    index += step;
                }
                else {
                    // is a +,-, or value. Add it and continue.
                    newTokens.Add(cur);
                    index++;
                }
            }
            tokens = newTokens;
            if (tokens.Count == 1)
                return double.Parse(tokens[0]);

            // Stage 3 addition and subtraction.
            newTokens = new List<string>();
            index = 0;
            while (index < tokens.Count)
            {
                var cur = tokens[index];
                if (cur == "+" || cur == "-")
                {
                    // Only values and + or - remain at this point, so the fold runs strictly left
                    // to right: 5-2+1 = 4.
                    var previousValue = double.Parse(newTokens.Last());
                    var currentValue = double.Parse(tokens[index + 1]);

                    var op = _operations[_operators.ToList().IndexOf(cur)];
                    newTokens[newTokens.Count - 1] = op(previousValue, currentValue).ToString();
                    index += 2;
                }
                else
                {
                    newTokens.Add(cur);
                    index++;
                }

            }
            tokens = newTokens;
            // Exactly one token means the expression reduced fully. Two adjacent values, as in
            // "2(3)", reach this point as several tokens and throw.
            if (tokens.Count == 1)
                return double.Parse(tokens[0]);
            // value does not exist or something not accounted for
            throw new ArgumentException("Invalid Expression.");
        }
        /// <summary>
        /// Extracts only the contents inside the parenthesis. Basically
        /// everything that directly follows after the first "(" until ")".
        /// </summary>
        /// <param name="tokens">
        /// List of split strings in the main expression
        /// </param>
        /// <param name="index">
        /// index of the opening "("; on return it points past the matching ")".
        /// </param>
        /// <returns>
        /// Every token directly follows after the first "("
        /// until ")".
        /// </returns>
        private string getSubExpression(List<string> tokens, ref int index)
        {
            var SubExpression = new StringBuilder();
            // Starts at 1 because the caller's index points at the "(" being matched. Nested pairs
            // raise and lower the count, so only the matching ")" brings it back to 0.
            int parenthesesCounter = 1;
            index++;
            while (index < tokens.Count && parenthesesCounter > 0)
            {
                var currentToken = tokens[index];
                if (tokens[index] == "(") parenthesesCounter++;
                if (tokens[index] == ")") parenthesesCounter--;
                // The closing ")" is not appended, because the count is already 0 when it is seen.
                if (parenthesesCounter > 0)
                {
                    SubExpression.Append(currentToken);
                }
                index++;
            }

            if (parenthesesCounter > 0)
            {
                throw new ArgumentException("Mis-matched parentheses in expression");
            }
            return SubExpression.ToString();
        }

        /// <summary>
        /// Converts an expression to tokens.
        /// e.g. 9*2 + 2 will be 
        /// [0] = '9'
        /// [1] = '*'
        /// [2] = '2'
        /// [3] = '+'
        /// [4] = '2'
        /// </summary>
        /// <param name="expression">
        /// expression to be split.
        /// </param>
        /// <returns>
        /// A list of split up strings in a tokenized manner.
        /// </returns>
        internal static List<string> getTokens(string expression)
        {
            // Only these characters split tokens. Anything else, including letters, decimal
            // separators and exponent signs, stays within a number token and is left for
            // double.Parse to accept or reject.
            string operators = "()*/+-";
            // contains the final collection of string expression token
            var tokens = new List<string>();
            var sb = new StringBuilder();

            // Only the space character is removed; tabs and other whitespace are kept in tokens.
            var expressionNoSpaces = expression.Replace(" ", string.Empty);
            // loop through the whole char collection of string.
            for (int i = 0; i < expressionNoSpaces.Length; i++)
            {
                char c = expressionNoSpaces[i];
                // operators end the current token and are added as their own token.
                if (operators.IndexOf(c) >= 0)
                {
                    if (sb.Length > 0)
                    {
                        tokens.Add(sb.ToString());
                        sb.Length = 0;
                    }
                    tokens.Add(c.ToString());
                }
                else
                {
                    // continue appending to token until next operator found.
                    sb.Append(c);
                }
            }
            // add it cause it will never catch it since we
            // don't add it until the next operator is found.
            if (sb.Length > 0)
            {
                tokens.Add(sb.ToString());
            }
            return tokens;
        }
    }
}
