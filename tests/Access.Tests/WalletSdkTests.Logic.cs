namespace Access.Tests
{
}
