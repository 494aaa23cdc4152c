/*
 * Holds one obstacle entry, its id and three values, all as strings.
 */
namespace NorveTor.Public
{
    public class Projet_EntreesObstacle
    {
        public string Id_Obstacle;
        public string Distance;
        public string Hauteur;
        public string Hi;
    }
}
