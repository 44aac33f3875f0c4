/*
 * Tests the arbitrary-size Int type through its operators and casts: sums that carry past any
 * fixed width, signs through subtraction, multiplication and division, comparisons, and a throw on
 * dividing by zero.
 */
using Xunit;

public class IntTests
{
    [Fact]
    public void ArithmeticCarriesAndBorrowsAcrossSigns()
    {
        Assert.Equal("1000000000000000000000", (string)(new Int("999999999999999999999") + new Int(1)));
        Assert.Equal("-2", (string)(new Int(3) - new Int(5)));
        Assert.Equal("2", (string)(new Int(-3) - new Int(-5)));
        Assert.Equal("-121932631112635269", (string)(new Int("123456789") * new Int("-987654321")));
        Assert.Equal("13", (string)(new Int(156) / new Int(12)));
        // Division truncates toward zero, so -7 / 2 is -3 and not -4. The remainder keeps the
        // dividend's sign, so -3 % 5 below stays -3.
        Assert.Equal("-3", (string)(new Int(-7) / new Int(2)));
        Assert.Equal("1", (string)(new Int(7) % new Int(3)));
        Assert.Equal("-5", (string)(new Int(-5) - new Int(0)));
        Assert.Equal("-3", (string)(new Int(-3) % new Int(5)));
        Assert.Equal("5", (string)new Int("+005"));
        // The boxed 3 has static type object, so these pick + overloads that take an object on
        // either side.
        Assert.Equal("15", (string)(new Int("12") + (object)3));
        Assert.Equal("15", (string)((object)3 + new Int("12")));
    }

    [Fact]
    public void ComparisonsOrderBySignThenMagnitude()
    {
        Assert.True(new Int(3) > new Int(-5));
        Assert.True(new Int("100") > new Int("99"));
        Assert.True(new Int(-100) < new Int(-99));
        // Zero and "-0" compare equal, so a parsed minus sign on zero is not seen by ==.
        Assert.True(new Int("0") == new Int("-0"));
        Assert.True(new Int(4) >= 4 && new Int(4) <= 4 && new Int(4) != 5);
        Assert.Equal(1, new Int(9).CompareTo(new Int(2)));
    }

    [Fact]
    public void DivisionByZeroThrows()
    {
        Assert.ThrowsAny<System.Exception>(() => new Int(1) / new Int(0));
    }
}
