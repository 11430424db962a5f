// Starts the Menu scene and reads a player's clicks, one a line, from standard input (see README).
MenuScene.Load();
string line;
while ((line = System.Console.ReadLine()) != null) {
    MenuScene.Command(line);
}
