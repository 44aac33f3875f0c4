/*
 * Something that RandomHelper can pick, with its weight: an object of weight 4 comes twice as often
 * as one of weight 2.
 */
public class RandomObject
{
    public int Weight { get; set; }
}
