<tr id="ctl04_TodouhukenRow"><td><strong>ç—tŒ§</strong><ul></ul></td></tr>
