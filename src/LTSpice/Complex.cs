/*
 * Holds a complex number as two public double fields, real and img.
 */
namespace LTSpice
{
  public class Complex
  {
    public double real;
    public double img;
  }
}
