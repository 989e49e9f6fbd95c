/*
 * An immutable holder of two values, both set once in the constructor; Second() returns the
 * second.
 */
namespace AutoStandByUi
{
    // Two values held together.
    public class Pair<A, B>
    {
        private readonly A first;

        private readonly B second;

        public Pair(A first, B second)
        {
            this.first = first;
            this.second = second;
        }

        public B Second()
        {
            return this.second;
        }
    }
}
