/*
 * Arbitrary-size signed integers kept as a decimal digit string in Body, with an optional leading
 * minus sign. Every value made through a constructor passes through Trim, so Body drops '+',
 * leading zeros and the sign of zero. The operators read digits through Length and the indexer,
 * which skip the sign. The > operator is the only real comparison; <, ==, != and the rest are
 * built from it. Subtraction, multiplication and division call these comparisons and each other,
 * turning mixed-sign cases into work on magnitudes, and the object overloads parse the other
 * operand's ToString text.
 */
using System;
/// <summary>
/// 处理大整数类
/// </summary>
[System.Serializable]
public class Int : IComparable
{
    /// <summary>
    /// Shared instance that * and / return directly for a zero result, so callers must not edit the
    /// Body of those results.
    /// </summary>
    public static readonly Int Zero = new Int("0");

    //数字体
    public string Body = "0";

    /// <summary>
    /// Number of digits without a leading sign; for "-305" it is 3.
    /// </summary>
    public int Length
    {
        get
        {
            if (Body[0] == '+' || Body[0] == '-')
            {
                return (Body.Length - 1);
            }
            else
            {
                return (Body.Length);
            }
        }
    }


    /// <summary>
    /// Digit at position index counted from the most significant digit, past any sign; for "-305",
    /// this[0] is 3 and this[2] is 5.
    /// </summary>
    public int this[int index]
    {
        get
        {
            if (Body[0] == '+' || Body[0] == '-')
            {
                return (Body[index + 1] - '0');
            }
            else
            {
                return (Body[index] - '0');
            }
        }
    }

    /// <summary>
    /// True for zero and for positive values; a '-' whose magnitude parses to zero still counts as
    /// positive, so "-0" is not negative.
    /// </summary>
    public bool IsPositive
    {
        get
        {
            if (Body[0] == '-' && (new Int(this.Body.Substring(1)) != 0))
            {
                return (false);
            }
            else
            {
                return (true);
            }
        }
    }

    public static implicit operator string(Int source)
    {
        return (source.Body);
    }

    /// <summary>
    /// Lets int and long values mix with Int in arithmetic: the number is formatted with ToString
    /// and parsed by the string constructor.
    /// </summary>
    public static implicit operator Int(long real)
    {
        return (new Int(real.ToString()));
    }

    public static implicit operator Int(string real)
    {
        return (new Int(real));
    }

    /// <summary>
    /// Core ordering that every other comparison builds on. Signs are settled first, then
    /// magnitudes: more digits wins, and equal lengths are compared digit by digit from the most
    /// significant end. Equal values fall through to false.
    /// </summary>
    public static bool operator >(Int left, Int right)
    {
        // Positive beats negative when neither is zero, e.g. 3 > -5.
        if (left.IsPositive && !right.IsPositive && left.Absolute().Body != "0" && right.Absolute().Body != "0")
        {
            return (true);
        }

        if (left.IsPositive && right.IsPositive)
        {
            if (left.Length > right.Length)
            {
                return (true);
            }
            else if (left.Length < right.Length)
            {
                return (false);
            }
            else
            {
                for (int i = 0; i < left.Length; i++)
                {
                    if (left[i] > right[i])
                    {
                        return (true);
                    }
                    else if (left[i] < right[i])
                    {
                        return (false);
                    }
                }
            }
        }
        else if (!left.IsPositive && !right.IsPositive)
        {
            // Among negatives the smaller magnitude is greater: -12 > -123 because it has fewer
            // digits, and -12 > -15 at the second digit.
            if (left.Length < right.Length)
            {
                return (true);
            }
            else if (left.Length > right.Length)
            {
                return (false);
            }
            else
            {
                for (int i = 0; i < left.Length; i++)
                {
                    if (left[i] < right[i])
                    {
                        return (true);
                    }
                    else if (left[i] > right[i])
                    {
                        return (false);
                    }
                }
            }
        }
        else if (left.IsPositive && !right.IsPositive)
        {
            // Reached only when one side is zero, since the first check needed both nonzero; a
            // negative right then has a nonzero magnitude, so 0 > -5 is true here.
            if (left.Absolute().Body == "0" && right.Absolute().Body != "0" || left.Absolute().Body != "0" && right.Absolute().Body == "0")
            {
                return (true);
            }
        }

        return (false);
    }

    public static bool operator <(Int left, Int right)
    {
        return (right > left);
    }

    public static bool operator >=(Int left, Int right)
    {
        return (left > right || left == right);
    }

    public static bool operator <=(Int left, Int right)
    {
        return (left < right || left == right);
    }

    /// <summary>
    /// Equal means neither side is greater, so this compares values rather than references.
    /// </summary>
    public static bool operator ==(Int left, Int right)
    {
        return (!(left > right) && !(left < right));
    }

    public static bool operator !=(Int left, Int right)
    {
        return (left > right || left < right);
    }

    /// <summary>
    /// The object overloads parse ToString of the other operand, so int, long and numeric strings
    /// compare by value; a null operand fails on the ToString call.
    /// </summary>
    public static bool operator >(Int left, object right)
    {
        return (left > new Int(right.ToString()));
    }

    public static bool operator >(object left, Int right)
    {
        return (new Int(left.ToString()) > right);
    }

    public static bool operator <(Int left, object right)
    {
        return (left < new Int(right.ToString()));
    }

    public static bool operator <(object left, Int right)
    {
        return (new Int(left.ToString()) < right);
    }

    public static bool operator >=(Int left, object right)
    {
        return (left >= new Int(right.ToString()));
    }

    public static bool operator >=(object left, Int right)
    {
        return (new Int(left.ToString()) >= right);
    }

    public static bool operator <=(Int left, object right)
    {
        return (left <= new Int(right.ToString()));
    }

    public static bool operator <=(object left, Int right)
    {
        return (new Int(left.ToString()) <= right);
    }

    public static bool operator ==(Int left, object right)
    {
        return (left == new Int(right.ToString()));
    }

    public static bool operator ==(object left, Int right)
    {
        return (new Int(left.ToString()) == right);
    }

    public static bool operator !=(Int left, object right)
    {
        return (left != new Int(right.ToString()));
    }

    public static bool operator !=(object left, Int right)
    {
        return (new Int(left.ToString()) != right);
    }

    /// <summary>
    /// Joining with a string gives text, not an Int.
    /// </summary>
    public static string operator +(string left, Int right)
    {
        return (string.Format("{0}{1}", left, right.Body));
    }

    public static string operator +(Int right, string left)
    {
        return (string.Format("{0}{1}", right.Body, left));
    }

    /// <summary>
    /// Adds magnitudes digit by digit from the least significant end when both are non-negative;
    /// other sign pairs are sent to subtraction.
    /// </summary>
    public static Int operator +(Int left, Int right)
    {
        Int sum = new Int();

        if (left.IsPositive && right.IsPositive)
        {
            int maxLen = right.Length;

            if (left.Length > right.Length)
            {
                maxLen = left.Length;
            }

            int carry = 0;

            // Worked case 95 + 7: position 0 gives 5+7=12, so digit 2 and carry 1; position 1
            // gives 9+1=10, so digit 0 and carry 1.
            for (int i = 0; i < maxLen; i++)
            {
                int result = 0;

                if (i >= left.Length || i >= right.Length)
                {
                    // Past the end of the shorter operand, only the longer one's digit plus the
                    // carry is used.
                    result = (i >= left.Length) ? ((i >= right.Length) ? 0 : right[right.Length - 1 - i] + carry) : left[left.Length - 1 - i] + carry;
                }
                else
                {
                    result = left[left.Length - 1 - i] + right[right.Length - 1 - i] + carry;
                }

                carry = result / 10;

                if (i == 0)
                {
                    sum.Body = (result % 10).ToString();
                }
                else
                {
                    sum.Body = sum.Body.Insert(0, (result % 10).ToString());
                }
            }

            // The final carry is always prepended, even when it is 0; the Trim below removes that
            // zero, so 95 + 7 ends as "102" and 12 + 3 as "15".
            sum.Body = sum.Body.Insert(0, carry.ToString());
        }
        else if (left.IsPositive && !right.IsPositive)
        {
            // Mixed signs become a subtraction of magnitudes, e.g. 5 + (-8) is 5 - 8.
            sum = left - right.Absolute();
        }
        else if (!left.IsPositive && right.IsPositive)
        {
            sum = right - left.Absolute();
        }
        else if (!left.IsPositive && !right.IsPositive)
        {
            // Both negative: -3 + (-4) is computed as -3 - 4, which subtraction turns into -(3 +
            // 4) = -7.
            sum = left - right.Absolute();
        }

        sum.Trim();
        return (sum);
    }

    /// <summary>
    /// Settles equal and zero cases first. When both values are positive it subtracts magnitudes
    /// with borrowing; other sign pairs become an addition or a swapped subtraction.
    /// </summary>
    public static Int operator -(Int left, Int right)
    {
        Int result = new Int();

        if (left == right)
        {
            return (new Int("0"));
        }
        else if (right == Zero)
        {
            return (left);
        }
        else if (left == Zero && right < Zero)
        {
            return (right.Absolute());
        }
        else if (left == Zero && right > Zero)
        {
            return (new Int(right.Body.Insert(0, "-")));
        }
        else if (left > Zero && right > Zero)
        {
            if (left > right)
            {
                // Schoolbook subtraction from the least significant digit, with a borrow; the loop
                // runs over left's digits because left is the larger value here.
                int borrow = 0;

                for (int i = 0; i < left.Length; i++)
                {
                    int digit = 0;

                    if (i >= left.Length || i >= right.Length)
                    {
                        digit = (i >= left.Length) ? ((i >= right.Length) ? 0 : right[right.Length - 1 - i] - borrow) : left[left.Length - 1 - i] - borrow;
                    }
                    else
                    {
                        digit = left[left.Length - 1 - i] - right[right.Length - 1 - i] - borrow;
                    }

                    // digit never exceeds 9, so this gives 0 when digit is non-negative; a negative
                    // digit borrows 1 and adds 10. Example 52 - 17: 2-7 = -5 becomes 5 with borrow
                    // 1, then 5-1-1 = 3, giving "35".
                    borrow = digit / 10;

                    if (digit < 0)
                    {
                        borrow = 1;
                        digit = 10 + digit;
                    }

                    // Digits are prepended, so 100 - 99 builds "001", which the Trim at the end
                    // reduces to "1".
                    result.Body = (i != 0) ? result.Body.Insert(0, digit.ToString()) : digit.ToString();
                }
            }
            else if (left < right)
            {
                // When left is smaller, the magnitudes are swapped and the result negated: 17 - 52
                // becomes -(52 - 17) = -35.
                result = right - left;
                result.Body = result.Body.Insert(0, "-");
            }
        }
        else if (left < Zero && right < Zero)
        {
            // Both negative: -3 - (-5) equals 5 - 3.
            return ((right.Absolute() - left.Absolute()));
        }
        else if (left > Zero && right < Zero)
        {
            return (left + right.Absolute());
        }
        else if (left < Zero && right > Zero)
        {
            // Negative minus positive: -3 - 4 becomes -(3 + 4).
            result = left.Absolute() + right;
            result.Body = result.Body.Insert(0, "-");
        }

        result.Trim();
        return (result);
    }

    /// <summary>
    /// Long multiplication. Each digit of right, from the least significant, multiplies all of left
    /// with a carry. Each partial product gets zeros appended for its position, and the partials
    /// are summed with +.
    /// </summary>
    public static Int operator *(Int left, Int right)
    {
        Int product = new Int();

        if (left == Zero || right == Zero)
        {
            return (Zero);
        }
        else if (left.IsPositive && right.IsPositive)
        {
            // Example 12 * 34: digit 4 gives 48 with no zeros; digit 3 gives 36, shifted to 360;
            // the sum is 408.
            for (int i = right.Length - 1; i >= 0; i-- )
            {
                int carry = 0;
                string partial = "";

                for (int j = left.Length - 1; j >= 0; j-- )
                {
                    int result = right.Absolute()[i] * left.Absolute()[j] + carry;
                    partial = partial.Insert(0, (result % 10).ToString());
                    carry = result / 10;
                }

                if (carry != 0)
                {
                    partial = partial.Insert(0, carry.ToString());
                }

                //加0的部分
                for (int j = 0; j < right.Length - 1 - i; j++)
                {
                    partial = partial + "0";
                }


                product += new Int(partial);
            }
        }
        else if (!left.IsPositive && right.IsPositive || left.IsPositive && !right.IsPositive)
        {
            product = left.Absolute() * right.Absolute();
            product.Body = product.Body.Insert(0, "-");
        }
        else if (!left.IsPositive && !right.IsPositive)
        {
            product = left.Absolute() * right.Absolute();
        }

        product.Trim();
        return (product);
    }

    /// <summary>
    /// Truncating long division that builds the quotient one digit at a time; mixed signs negate
    /// the quotient of magnitudes, so -7 / 2 is -3.
    /// </summary>
    public static Int operator /(Int left, Int right)
    {
        Int result = new Int();

        if (right == Zero)
        {
            throw new Exception("除零错误！");
        }
        else if (left == Zero)
        {
            return (Zero);
        }
        else if (right == 1)
        {
            // Dividing by 1 returns left itself, not a copy.
            return (left);
        }
        else if (left.IsPositive && right.IsPositive)
        {
            if (left < right)
            {
                result = Zero;
            }
            else
            {
                string temp = "";
                // Seeds the running remainder with the first right.Length - 1 digits of left; for
                // a one-digit divisor the substring is empty and the constructor turns it into 0.
                Int tempInt = new Int(left.Body.Substring(0, right.Length - 1));

                // Each step brings down the next digit of left and picks the largest j from 0 to 9
                // with right * j not above the remainder. Example 156 / 12: seed 1; 15 gives digit
                // 1 with remainder 3; 36 gives digit 3 with remainder 0; so the quotient is "13".
                for (int i = right.Length - 1; i < left.Length; i++)
                {
                    tempInt = tempInt * 10 + left[i];
                    tempInt.Trim();

                    int j = 0;


                    for (j = 0; j < 10; j++)
                    {
                        Int rt = right * j;

                        if (rt > tempInt)
                        {
                            temp = temp + (j - 1).ToString();
                            tempInt -= right * (j - 1);
                            break;
                        }
                        else if (rt == tempInt)
                        {
                            temp = temp + j.ToString();
                            tempInt = Zero;
                            break;
                        }
                    }

                    // If no multiple up to 9 exceeded the remainder, the digit is 9.
                    if (j == 10)
                    {
                        temp = temp + (j - 1).ToString();
                        tempInt -= right * (j - 1);
                    }
                }

                // Leading zero digits in temp, as in "013", are removed when the string
                // constructor runs Trim.
                result = temp;
            }
        }
        else if (!left.IsPositive && right.IsPositive || left.IsPositive && !right.IsPositive)
        {
            result = new Int(left.Absolute()) / new Int(right.Absolute());
            // A zero quotient here becomes "-0", which the Trim below turns back into "0".
            result.Body = result.Body.Insert(0, "-");
        }
        else if (!left.IsPositive && !right.IsPositive)
        {
            result = new Int(left.Absolute()) / new Int(right.Absolute());
        }

        result.Trim();
        return (result);
    }

    /// <summary>
    /// Remainder is left - (left / right) * right; since division truncates, the sign follows left:
    /// -7 % 2 gives -7 - (-6) = -1, and 7 % -2 gives 1.
    /// </summary>
    public static Int operator %(Int left, Int right)
    {
        Int result = new Int();
        result = left - left / right * right;
        result.Trim();
        return (result);
    }

    public static Int operator +(Int left, object right)
    {
        return (left + new Int(right.ToString()));
    }

    public static Int operator +(object left, Int right)
    {
        return (new Int(left.ToString()) + right);
    }

    public static Int operator -(Int left, object right)
    {
        return (left - new Int(right.ToString()));
    }

    public static Int operator -(object left, Int right)
    {
        return (new Int(left.ToString()) - right);
    }

    public static Int operator *(Int left, object right)
    {
        return (left * new Int(right.ToString()));
    }

    public static Int operator *(object left, Int right)
    {
        return (new Int(left.ToString()) * right);
    }

    public static Int operator /(Int left, object right)
    {
        return (left / new Int(right.ToString()));
    }

    public static Int operator /(object left, Int right)
    {
        return (new Int(left.ToString()) / right);
    }

    public static Int operator %(Int left, object right)
    {
        return (left % new Int(right.ToString()));
    }

    public static Int operator %(object left, Int right)
    {
        return (new Int(left.ToString()) % right);
    }

    /// <summary>
    /// Strips a leading sign into a new Int, but returns this for an unsigned value, so editing the
    /// Body of that result edits the original.
    /// </summary>
    public Int Absolute()
    {
        if (Body[0] == '+' || Body[0] == '-')
        {
            return (new Int(Body.Substring(1)));
        }
        else
        {
            return (this);
        }
    }

    public Int()
    {

    }

    public Int(int num)
        : this(num.ToString())
    {

    }

    /// <summary>
    /// Null or empty text gives zero; any other text is normalised by Trim.
    /// </summary>
    public Int(string numStr)
    {
        if (string.IsNullOrEmpty(numStr))
        {
            this.Body = "0";
            return;
        }

        this.Body = Trim(numStr);
    }

    public void Trim()
    {
        Body = Trim(Body);
    }

    /// <summary>
    /// Trims whitespace, drops a leading '+' and strips leading zeros from the magnitude, keeping
    /// '-' only for a nonzero value. Examples: " +007" gives "7", "-0012" gives "-12" and "-000"
    /// gives "0".
    /// </summary>
    public string Trim(string numStr)
    {
        numStr = numStr.Trim();

        if (numStr[0] == '+')
        {
            numStr = numStr.Substring(1);
        }

        string temp = numStr;

        if (numStr[0] == '-')
        {
            temp = numStr.Substring(1);
        }

        int zeroCount = 0;

        for (; zeroCount < temp.Length && temp[zeroCount] == '0'; zeroCount++);

        if (zeroCount == temp.Length)
        {
            return ("0");
        }


        bool positive = true;

        if (numStr[0] == '-')
        {
            positive = false;
        }

        int firstDigit = 0;

        for (; firstDigit < temp.Length && temp[firstDigit] == '0'; firstDigit++) ;
        string result = temp.Substring(firstDigit);

        if (!positive)
        {
            result = result.Insert(0, "-");
        }

        return (result);
    }

    public override string ToString()
    {
        return (Body);
    }

    /// <summary>
    /// obj must be an Int instance, because a cast from object applies no user-defined conversion.
    /// Returns 0 when equal, 1 when this - obj is positive and -1 otherwise.
    /// </summary>
    public int CompareTo(object obj)
    {
        if (this == (Int)obj)
        {
            return (0);
        }
        else if (this - (Int)obj > (Int)0)
        {
            return (1);
        }

        return (-1);
    }

    public Float ToFloat()
    {
        return new Float(Body);
    }

    public override bool Equals(object obj)
    {
        return obj is Int other && this == other;
    }

    public override int GetHashCode()
    {
        return Trim(Body).GetHashCode();
    }
}
