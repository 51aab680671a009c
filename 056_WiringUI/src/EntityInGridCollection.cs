/*
 * Names which part of a grid is meant: whole grid, cell, column or row.
 */
namespace WiringUI
{
    public enum EntityInGridCollection
    {
        EntireGrid,
        Cell,
        Column,
        Row
    }
}
