<?php
// Stand-in for the game's web server, which can't be had: answers the launcher's server list
// request (Network.Connection.RequestServerList) from the POST field serverlist, a language code.
// Started with: php -S 127.0.0.1:80 -t stubs/www
$language = $_POST['serverlist'] ?? '';

if ($language === '') {
	echo 'SL_RequestStringEmpty';
} elseif (in_array($language, ['de', 'en', 'fr'], true)) {
	echo 'SL_RequestString' . strtoupper($language);
} else {
	echo 'SL_RequestStringFail';
}
