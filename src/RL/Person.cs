/*
 * Entity with an integer key and a name, exposed as RLWebDbContext.People.
 */
namespace Ixlezo.RL;

public class Person
{
    public int Id { get; set; }

    public string Name { get; set; }
}
