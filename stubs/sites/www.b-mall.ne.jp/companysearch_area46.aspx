<tr id="ctl04_TodouhukenRow"><td><strong>Ž­Ž™“‡Œ§</strong><ul></ul></td></tr>
