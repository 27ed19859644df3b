<?php
// Stand-in for the game's web server, a sign-in server that can't be had: answers the launcher's
// login (Network.Connection.RequestWebLogin) from the POST fields username and password and the
// accounts in stubs/accounts.txt. Started with: php -S 127.0.0.1:80 -t stubs/www
$username = $_POST['username'] ?? '';
$password = $_POST['password'] ?? '';
$account = null;
foreach (file(__DIR__ . '/../accounts.txt', FILE_IGNORE_NEW_LINES | FILE_SKIP_EMPTY_LINES) as $line) {
	$fields = preg_split('/\s+/', trim($line));
	if ($fields[0] === $username && $line[0] !== '#') {
		$account = $fields;
	}
}

if ($username === '') {
	echo 'Login_UsernameDataEmpty';
} elseif ($password === '') {
	echo 'Login_PasswordDataEmpty';
} elseif (strlen($password) <= 4 || strlen($password) >= 32) {
	echo 'Login_PasswordLengthWrong';
} elseif ($account === null) {
	echo 'Login_UsernameNotExists';
} elseif ($account[2] !== '1') {
	echo 'Login_AccountNotActivated';
} elseif ($account[1] !== $password) {
	echo 'Login_FAIL';
} else {
	echo 'Login_OK';
}
