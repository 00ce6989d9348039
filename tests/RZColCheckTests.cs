using Evnetix.Ru;
using Microsoft.SmallBasic.Library;
using Xunit;

public class RZColCheckTests
{
    private static Primitive Place(decimal x, decimal y)
    {
        Primitive shape = Shapes.AddRectangle(20, 20);
        Shapes.Move(shape, x, y);
        return shape;
    }

    [Fact]
    public void CheckCollisionNeedsOverlapOnBothAxes()
    {
        Primitive first = Place(0, 0);

        // With sizes of 20, (0,0) and (10,10) are 10 apart on each axis, so they overlap. (10,100)
        // is 100 apart on y, so it does not.
        Assert.Equal("True", (string)RZColCheck.CheckCollision(first, Place(10, 10), 20, 20, 20, 20));
        Assert.Equal("False", (string)RZColCheck.CheckCollision(first, Place(10, 100), 20, 20, 20, 20));
    }

    [Fact]
    public void CheckCollisionXAndYLookAtOneAxisEach()
    {
        Primitive first = Place(0, 0);
        Primitive below = Place(10, 100);

        // The shape at (10,100) overlaps the first shape on x, 10 < 20, but not on y, so the two
        // per-axis checks disagree.
        Assert.Equal("True", (string)RZColCheck.CheckCollisionX(first, below, 20, 20));
        Assert.Equal("False", (string)RZColCheck.CheckCollisionY(first, below, 20, 20));
    }

    [Fact]
    public void CheckCollisionLeftAndRightTellTheTouchingSide()
    {
        Primitive left = Place(0, 100);
        Primitive right = Place(10, 100);
        Primitive far = Place(100, 100);

        // The shape at x=10 touches the one at x=0 from its right. The shape at x=100 is too far
        // away on x to touch it.
        Assert.Equal("True", (string)RZColCheck.CheckCollisionLeft(right, left, 20, 20, 20));
        Assert.Equal("False", (string)RZColCheck.CheckCollisionLeft(far, left, 20, 20, 20));
        Assert.Equal("True", (string)RZColCheck.CheckCollisionRight(left, right, 20, 20, 20));
        Assert.Equal("False", (string)RZColCheck.CheckCollisionRight(left, far, 20, 20, 20));
    }

    [Fact]
    public void CheckCollisionUpAndDownTellTheTouchingSide()
    {
        Primitive upper = Place(100, 0);
        Primitive lower = Place(100, 10);
        Primitive far = Place(300, 0);

        // Here the same case is tested on y: the shape at y=10 touches the one at y=0, and the
        // shape at x=300 lies too far to the side.
        Assert.Equal("True", (string)RZColCheck.CheckCollisionUp(lower, upper, 20, 20, 20));
        Assert.Equal("False", (string)RZColCheck.CheckCollisionUp(lower, far, 20, 20, 20));
        Assert.Equal("True", (string)RZColCheck.CheckCollisionDown(upper, lower, 20, 20, 20));
        Assert.Equal("False", (string)RZColCheck.CheckCollisionDown(far, lower, 20, 20, 20));
    }

    [Fact]
    public void MouseIsOverNeedsTheMouseInsideTheShape()
    {
        Primitive shape = Place(50, 50);

        // (60,60) lies inside the shape, which spans 50 to 70. Setting MouseX to 0 moves the mouse
        // out on x alone.
        GraphicsWindow.MouseX = 60;
        GraphicsWindow.MouseY = 60;
        Assert.Equal("True", (string)RZColCheck.MouseIsOver(shape, 20, 20));
        GraphicsWindow.MouseX = 0;
        Assert.Equal("False", (string)RZColCheck.MouseIsOver(shape, 20, 20));
    }
}
