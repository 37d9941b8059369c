public class GenerateGrass : AsteroidsGenerator {
}
