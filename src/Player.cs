public class Player
{
}
