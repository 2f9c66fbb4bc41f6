/*
 * Three-way state of an up/down mark, defaulting to None (0).
 */
namespace galtaVia.Features.Controls
{
    public enum UpDownState
    {
        None = 0,
        Up = 1,
        Down = 2
    }
}
