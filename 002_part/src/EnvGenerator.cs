public class EnvGenerator : AsteroidsGenerator {
}
